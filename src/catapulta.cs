/*
 * Drives a slow enemy catapult that walks toward the side set by destra. Once attacca1 is true it
 * stops and re-fires its attack trigger every 0.2 seconds. sparaforte launches the rocket
 * projectile with a horizontal speed drawn from a range, or fixed in net mode, and a vertical
 * speed of 20. Trigger hits and particle collisions lower energia. At zero, or when gioco.vittoria
 * is set, a single death coroutine spawns remains, adds to inizio.morti and 50 to inizio.soldi,
 * and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class catapulta : MonoBehaviour {
	/// <summary>
	/// When true, the launch speed is fixed at 14 and impact forces use fixed values instead of
	/// random ranges.
	/// </summary>
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	float velocita = 0.12f;
	/// <summary>
	/// Hit points; trigger hits, particle contacts and the boundary all subtract from it.
	/// </summary>
	public int energia = 350;
	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public float speed = 20f;
	public Rigidbody2D rocket; 
	Animator anim;
	public bool corri;
	public GameObject explosion;
	public bool attacca1;
	public bool attacca2;
	/// <summary>
	/// Gates the attack loop: Update starts attacco only while it is true. Both attacco and
	/// sparaforte clear it, so a shot fired before attacca1 is set keeps the loop from starting.
	/// </summary>
	bool uno = true;
	/// <summary>
	/// Separate from uno so the death sequence is started at most once, even after the attack loop
	/// has cleared uno.
	/// </summary>
	bool morto;
	public GameObject colliderdrago;
	public bool destra;
	void Awake () {
		// The field initializer is overridden here, so every catapult moves at 0.03 per 60 fps frame.
		velocita = 0.03f;
		corri = true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive (true);
		// The walk trigger is set once here, where cammello1 sets it every frame.
		anim.SetTrigger ("cammina");
	}
	void Start () {
		attacca1 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (corri) {
			if (destra) {
				// destra true moves toward lower x, and sparaforte then shoots toward negative x.
				transform.position = new Vector2 (transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);

			} else if (!destra) {
				transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);

			}
		}
		if (energia <= 0 || gioco.vittoria) {
			morte1 ();
		}
		if (gioco.gigantemorto) {
			anim.SetTrigger ("vittoria");
		}  
		// attacco clears uno on its first run, so this starts the loop once and the loop then
		// keeps itself going.
		if (attacca1 && uno) {
			StartCoroutine ("attacco");
		}
	}
	/// <summary>
	/// Each pass waits 0.2 seconds, stops the walk, fires the attack trigger and restarts itself,
	/// so the trigger repeats for as long as the object exists.
	/// </summary>
	IEnumerator attacco(){
		uno = false;
		yield return new WaitForSeconds (0.2f);
		corri = false;
		anim.SetTrigger ("attacca");
		StartCoroutine ("attacco");
	}
	/// <summary>
	/// The int overload gives a target from 11 to 32. When destra is true the projectile spawns 6
	/// units above and flies with velocity (-target, 20), for example (-14, 20) in net mode.
	/// Otherwise it spawns at the catapult and flies with (target, 20).
	/// </summary>
	public void sparaforte(){
		uno = false;
		int target;
		if (!net) {
			target = Random.Range (11, 33);
		} else {
			target = 14;
		}
		if (destra) {
			Rigidbody2D bulletInstance = Instantiate (rocket, new Vector2 (transform.position.x, transform.position.y+6), Quaternion.Euler (new Vector3 (0, 0, 0)));
			bulletInstance.velocity = new Vector2 (-target, 20);
		} else {
			Rigidbody2D bulletInstance = Instantiate (rocket, transform.position, Quaternion.Euler (new Vector3 (0, 0, 0)));
			bulletInstance.velocity = new Vector2 (target, 20);
		}
		AudioController.Play ("Lancia");
	}
	/// <summary>
	/// After 9.4 seconds it sets attacca1, which Update turns into the attack loop.
	/// </summary>
	IEnumerator attivauno(){
		yield return new WaitForSeconds (9.4f);
		attacca1 = true;
	}
	void morte1(){
		if (!morto) { morto = true; StartCoroutine ("attivamorto"); }
	}
	/// <summary>
	/// Each contact with a DynamicParticle object costs 1 energia, so 350 contacts destroy a
	/// catapult at the default value.
	/// </summary>
	void OnCollisionEnter2D (Collision2D other)
	{
		if (other.gameObject.tag == "DynamicParticle") {
			energia = energia - 1;
		}
	}
	IEnumerator OnExplode() {
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	void OnTriggerEnter2D(Collider2D col){
		if (!net) {
			// A ground hit pushes sideways by only 100 to 199 and, unlike in cammello1, plays
			// Knock here.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (70, 130));
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (100,200));
				} else {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (100, 200));
				}
				AudioController.Play ("Knock");
				energia = energia - 5;
			}


			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (200, 600));	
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
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (200, 600));	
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
			// A named ball hit while destra is false plays Knock with no yell. While destra is
			// true it yells instead.
			if (col.name == "palla" && !destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (500, 800));	
				AudioController.Play ("Knock");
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
			// A collider both named and tagged palla runs this block and the one above, so energia
			// drops by inizio.potenzacentrale twice.
			if (col.tag == "palla" && destra) {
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
			if (col.tag == "roccia" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			// Subtracting 100000 pushes energia to zero or below, so the next Update calls morte1.
			if (col.name == "confine") {
				energia = energia - 100000;

			}
		} else {
			// Fixed forces replace the random ones: ground hits give 100 up and 150 sideways, and
			// ball and rock hits give 200 up and 300 sideways.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 100);
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 150);
				} else {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 150);
				}
				AudioController.Play ("Knock");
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
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 200);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 300);	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 200);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 300);	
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
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 200);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 300);	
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
			if (col.tag == "roccia" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 200);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 300);	
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "confine") {
				energia = energia - 100000;

			}
		}
	}
	/// <summary>
	/// Plays spiaccicato twice, around spawning gsoldimorte, then places cavalieremorto one unit
	/// lower. The reward is a fixed 50 rather than a field.
	/// </summary>
	IEnumerator attivamorto() {
		yield return new WaitForSeconds (0.02f);
		AudioController.Play ("spiaccicato");
		Rigidbody2D soldimorte = Instantiate ((Object)gsoldimorte, new Vector2 (transform.position.x, transform.position.y), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
		AudioController.Play ("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate ((Object)cavalieremorto, new Vector2 (transform.position.x, transform.position.y - 1), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
		inizio.morti++;
		inizio.soldi = inizio.soldi + 50;
		Destroy (gameObject);
	}
}
