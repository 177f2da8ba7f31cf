/*
 * Drives one walking enemy that slides sideways each frame, plays walk, attack or victory
 * triggers, and dies once energia reaches zero or the shared gioco.vittoria flag is set. Trigger
 * contacts with ground, leg, ball, rock and boundary colliders push its Rigidbody2D and subtract
 * energia. Forces are random when net is false and fixed when it is true. A self-restarting
 * coroutine may add a small hop every two seconds. Death spawns remains and adds to the static
 * inizio.morti and inizio.soldi counters before the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class cammello1 : MonoBehaviour {
	/// <summary>
	/// When true, random choices give way to fixed values: speed 0.14, val 4 in salta (so no hops),
	/// a one-second attack delay and fixed impact forces.
	/// </summary>
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	/// <summary>
	/// Added to inizio.soldi by attivamorto when this enemy dies.
	/// </summary>
	public int soldiuccisione = 50;
	public float velocita = 0.13f;
	/// <summary>
	/// Hit points; each hit subtracts from it, and any value at or below zero makes Update start
	/// the death sequence.
	/// </summary>
	public int energia = 1000;
	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public float speed = 20f;
	public Rigidbody2D rocket; 
	Animator anim;
	public bool corri = true;
	public GameObject explosion;
	public bool attacca;
	/// <summary>
	/// Cleared by morte1 the first time it runs, so attivamorto is started at most once.
	/// </summary>
	bool uno = true;
	public GameObject colliderdrago;
	bool nudist;
	/// <summary>
	/// True moves the object toward lower x, while the ground and tag-based hits push it toward
	/// positive x.
	/// </summary>
	public bool destra;
	void Awake () {
		if (!net) {
			// The float overload includes both ends, so with the default 0.13 each enemy gets its
			// own speed between 0.04 and 0.13.
			velocita = Random.Range (0.04f, velocita);
		} else {
			velocita = 0.14f;
		}
		corri = true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive (true);
	}
	void Start () {
		attacca = false;
		// StartCoroutine by string finds the method by name, so renaming salta needs this string
		// changed too.
		StartCoroutine ("salta");

	}
	
	// Update is called once per frame
	void Update () {
		// Movement is scaled by Time.deltaTime, velocita being the step of a 60 fps frame: at 0.13
		// that is about 7.8 units a second at any frame rate.
		if (corri) {
			if (destra) {
				transform.position = new Vector2 (transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
				anim.SetTrigger ("cammina");

			} else if (!destra) {
				transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
				anim.SetTrigger ("cammina");

			}
		}
		// This runs every frame while the condition holds; morte1 guards with uno so the death
		// coroutine starts once.
		if (energia <= 0 || gioco.vittoria) {
			morte1 ();
		}
		// While attacca is true, lanciaattacco1 clears corri every frame and the enemy stands
		// still. Once it is false, corri is set again and walking resumes on the next frame.
		if (attacca) {
			lanciaattacco1 ();
		} else {
			corri = true;

		}
		// gioco.gigantemorto is a shared static flag, so every living enemy switches to its
		// victory animation at once.
		if (gioco.gigantemorto) {
			anim.SetTrigger ("vittoria");
		}
	}
	/// <summary>
	/// Every two seconds it picks an int from 1 to 5, since the int overload excludes the maximum.
	/// Only 2 adds an upward force of 20 to 49, a one-in-five chance, and in net mode val is 4, so
	/// no hop happens. The coroutine then restarts itself, so the loop runs until the object is
	/// destroyed.
	/// </summary>
	IEnumerator salta(){
		yield return new WaitForSeconds (2);
		int val ;
		if (!net) {
			val = Random.Range (1, 6);
		} else {
			val = 4;
		}
		if (val == 2) {
			GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (20, 50));
		}
		StartCoroutine ("salta");
	}
	/// <summary>
	/// Waits valore seconds (0.5 to 5, or 1 in net mode), stops the walk, fires the attack trigger
	/// and clears attacca, then waits twice valore before ending.
	/// </summary>
	IEnumerator attacco1(){
		float valore ;
		if (!net) {
			valore = Random.Range (0.5f, 5f);
		} else {
			valore = 1;
		}
		yield return new WaitForSeconds (valore);
		corri = false;
		lanciaattacco1 ();
		attacca = false;
		yield return new WaitForSeconds (valore*2);
	}
	void lanciaattacco1(){
		corri = false;
		anim.SetTrigger ("attacca");
	}
	void morte1(){
		if (uno) { uno = false; StartCoroutine ("attivamorto"); }
	}
	/// <summary>
	/// The checks are separate ifs rather than else-ifs, so one collider can match several of them.
	/// A collider both named and tagged palla, hitting while destra is true, runs two blocks and
	/// subtracts inizio.potenzacentrale twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (!net) {
			// A ground hit pushes up by 70 to 129 and sideways by 320 to 589 and costs 5 energia,
			// so the default 1000 takes 200 such hits.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (70, 130));
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (320, 590));
				} 
				if (!destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (320, 590));

				}
				energia = energia - 5;
			}


			// Kick sounds: val is 0 to 2, so a cry plays two times in three and the third case
			// stays silent.
			if (col.name == "gambasx") {
				// A hit from gambasx pushes right and one from gambadx pushes left, each costing
				// inizio.potenzascarpe.
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (200, 500));	
				// energia is checked before this hit is subtracted, so the blow that kills can
				// still make a cry, while Knock always plays.
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("aaahh");
					}
					if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (200, 500));	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("aaahh");
					}
					if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}
			// A ball hit pushes toward the side the enemy came from: left when destra is false,
			// right when it is true.
			if (col.name == "palla" && !destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (500, 800));	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("yell_01");
					}
					if (val == 1) {
						AudioController.Play ("yell_02");
					}
					if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("yell_01");
					}
					if (val == 1) {
						AudioController.Play ("yell_02");
					}
					if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			// Tag-based ball and rock hits count only when destra is true and play Knock instead
			// of a yell.
			if (col.tag == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "roccia" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			// Subtracting 100000 drops any energia up to that value to zero or below, so the next
			// Update starts the death.
			if (col.name == "confine") {
				energia = energia - 100000;

			}
		} else {
			// Same checks in the same order with fixed forces, for example 100 up and 400 sideways
			// on the ground. The choice of sound is still random.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 100);
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right *400);
				} 
				if (!destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 400);
				}
				energia = energia - 5;
			}


			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 300);	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("aaahh");
					}
					if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 300);	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("aaahh");
					}
					if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "palla" && !destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 600);	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("yell_01");
					}
					if (val == 1) {
						AudioController.Play ("yell_02");
					}
					if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 600);	
				if (energia >= 1) {
					int val = Random.Range (0, 3); 
					if (val == 0) {
						AudioController.Play ("yell_01");
					}
					if (val == 1) {
						AudioController.Play ("yell_02");
					}
					if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 600);	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "roccia" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 600);	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "confine") {
				energia = energia - 100000;

			}
		}
	}
	/// <summary>
	/// After 0.02 seconds it spawns explosion at the current position with a random z rotation from
	/// 0 to 360 degrees.
	/// </summary>
	IEnumerator OnExplode() {
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	IEnumerator attivamorto() {
		yield return new WaitForSeconds (0.02f);
		if (sangue) {
			// When sangue is assigned, the field is replaced by the spawned copy placed one unit
			// below the enemy.
			sangue = Instantiate (sangue, new Vector2 (transform.position.x, transform.position.y - 1), Quaternion.Euler (new Vector3 (0, 0, 0)));
		}
		Rigidbody2D soldimorte = Instantiate ((Object)gsoldimorte, new Vector2 (transform.position.x, transform.position.y), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
		AudioController.Play ("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate ((Object)cavalieremorto, new Vector2 (transform.position.x, transform.position.y - 1), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
		// The kill counter and money go up before Destroy.
		inizio.morti++;
		inizio.soldi = inizio.soldi + soldiuccisione;
		Destroy (gameObject);
	}
}
