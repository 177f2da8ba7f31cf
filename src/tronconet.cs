/*
 * Drives one networked enemy unit that walks sideways every frame. It loses energy from tagged or
 * named triggers and from particle collisions, and it runs one attack at a time. When energy
 * reaches zero or gioco.vittoria is set, the owner runs the death once and tells the other peers
 * by RPC. Each peer that runs the death spawns coins and a corpse, adds to inizio.morti and
 * inizio.soldi, and destroys the unit. The net flag chooses fixed speed and forces for network
 * play, or random ones otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BeardedManStudios.Network;
using UnityEngine.UI;
using BeardedManStudios;

public class tronconet : NetworkedMonoBehavior {

	/// <summary>
	/// When true, uses a fixed speed of 0.15 and fixed hit forces. When false, both are picked at
	/// random.
	/// </summary>
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;

	/// <summary>
	/// Health. Hits lower it, and any value of 0 or below triggers the death.
	/// </summary>
	public int energia = 250;

	Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;

	public float speed = 20f;

	/// <summary>
	/// Cleared by morte1, so the death starts only once even though Update keeps calling it.
	/// </summary>
	bool uno = true;
	/// <summary>
	/// True while an attack coroutine runs. It blocks a second attack and stops Update from turning
	/// running back on.
	/// </summary>
	bool attaccando;

	Animator anim;
	public bool corri;

	public GameObject explosion;
	float velocita = 0.12f;
	public bool attacca1 = false;
	public bool attacca2 = false;
	public GameObject colliderdrago;
	/// <summary>
	/// True moves the unit toward lower x. It also picks the knock-back direction and which "palla"
	/// branch applies.
	/// </summary>
	public bool destra;
	bool nudist = false;

	// Use this for initialization
	void Awake () {
		if (!net) {
			// The value is per 60 fps frame. For example, 0.075 moves the unit 0.075 × 60 = 4.5
			// units per second.
			velocita = Random.Range (0.06f, 0.09f);
		} else {
			velocita = 0.15f;
		}

		corri = true;

		anim = GetComponent<Animator>();
		colliderdrago.SetActive (true);
	}

	void Start (){
		// Clears both attack requests at start, so a value set on the prefab does not fire an
		// attack on the first frame.
		attacca1 = false;
		attacca2 = false;
	}

	// Update is called once per frame
	void Update(){
		// Moves by velocita per 60 fps frame, scaled by Time.deltaTime, so the real speed does not
		// depend on the frame rate.
		if (destra) {
			if (corri) {
				transform.position = new Vector2 (transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}
		else if (!destra) {
			if (corri) {
				transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}

		if (nudist) {
			transform.position = new Vector2 (transform.position.x + velocita*2 * 60 * Time.deltaTime , transform.position.y);
			corri = false;
		}

		// Runs again on every frame until the Destroy in attivamorto takes effect; morte1 guards
		// with uno so the death runs once.
		if (energia <= 0 || gioco.vittoria) {
			morte1 ();
		}

		// While this flag stays set, the "vittoria" trigger is fired again on every frame.
		if (gioco.gigantemorto) {
			anim.SetTrigger ("vittoria");
		}

		// One attack runs at a time (attaccando). Without a pending attack or one under way,
		// running is turned back on at once.
		if (attacca2) {
			// attacca2 is cleared only inside attaccodue. A request made during another attack
			// stays pending and is retried every frame until attaccando is false.
			attaccaora2 ();

			
		}
		else if (!attaccando)
			corri = true;
		
	}


/// <summary>
/// Every 2 s, rolls Random.Range(1, 10), which gives 1 to 9, so a jump happens with a chance of 1
/// in 9. The coroutine restarts itself, so it loops until the object is destroyed.
/// </summary>
IEnumerator salta(){

	yield return new WaitForSeconds(2);

	int val = Random.Range (1, 10);

	if (val == 2) {
		GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));

	}

	StartCoroutine ("salta");
}



public void attaccaora(){

		if (!attaccando) { attaccando = true; StartCoroutine ("attacco1"); }

	}
	public void attaccaora2(){

		if (!attaccando) { attaccando = true; StartCoroutine ("attaccodue"); }

	}

/// <summary>
/// Lets the unit keep running for 0.6 s, stops it for 0.5 s, then frees the attack lock. It fires
/// no animation.
/// </summary>
IEnumerator attacco1(){

	
	yield return new WaitForSeconds(.6f);
	corri = false;
	attacca1 = false;
	yield return new WaitForSeconds(.5f);
	corri = true;
	attaccando = false;

}

/// <summary>
/// Fires the "attacca" animation at once and clears attacca2 so Update does not start the attack
/// again. Running and the lock come back after 1 s.
/// </summary>
IEnumerator attaccodue(){

	yield return new WaitForSeconds(.0f);
	anim.SetTrigger ("attacca");
	attacca2 = false;

	yield return new WaitForSeconds(1f);
	corri = true;
	attaccando = false;

}


	/// <summary>
	/// Only the owner decides the death. The RPC makes the other peers run attivamorto too, so each
	/// peer spawns its own coins and corpse.
	/// </summary>
	void morte1 () {
		if(IsOwner && uno){
		uno = false;
		RPC("muore",		NetworkReceivers.Others);
		StartCoroutine ("attivamorto");
		}
	}

	/// <summary>
	/// Marked as an RPC so the call in morte1 reaches it on the other peers.
	/// </summary>
	[BRPC]
	void muore(){
		StartCoroutine ("attivamorto");
	}


	/// <summary>
	/// Each particle contact removes 1 energy.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {
		if(other.gameObject.tag == "DynamicParticle")
		{
			energia = energia-1;
		}
	}


	/// <summary>
	/// Spawns the explosion 2 units to the right when destra is true, or 7 units to the left
	/// otherwise, with a random Z rotation.
	/// </summary>
	IEnumerator OnExplode(){

		yield return new WaitForSeconds (.02f);

		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f)) ;

		if (destra) {
			Instantiate (explosion, new Vector2 (transform.position.x + 2, transform.position.y), randomRotation);
		}
		else{Instantiate (explosion,new Vector2(transform.position.x - 7, transform.position.y), randomRotation);
		}
	}



	/// <summary>
	/// All checks are separate ifs. A collider that is both named and tagged "palla" and hits a
	/// unit with destra set passes two checks, so it pushes twice and subtracts potenzacentrale
	/// twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {

		if (!net) {
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (70, 130));
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (100, 200));
				}
				else {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (100, 200));
				}
				AudioController.Play ("Knock");
				energia = energia - 5;
			}

			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (200, 600));
				if (energia >= 1) {
					// Random.Range(0, 3) returns 0, 1 or 2. Value 2 plays no cry, so about one
					// kick in three is silent apart from the knock.
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("aaahh");
					}
					else if (suonafx == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				// Kick damage comes from the shared inizio.potenzascarpe value.
				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (200, 600));
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("aaahh");
					}
					else if (suonafx == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "palla" && destra == false) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * Random.Range (500, 800));
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}

			if (col.name == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));
				if (energia >= 1) {
					// Here all three values play a yell, so every hit while alive cries out.
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("yell_01");
					}
					else if (suonafx == 1) {
						AudioController.Play ("yell_02");
					}
					else if (suonafx == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (500, 800));
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("yell_01");
					}
					else if (suonafx == 1) {
						AudioController.Play ("yell_02");
					}
					else if (suonafx == 2) {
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
			// Subtracting 100000 puts energia below zero, so the next Update starts the death.
			if (col.name == "confine") {
				energia = energia - 100000;
			}
		} else {
			// The network branch uses fixed forces near the middle of the offline ranges, for
			// example 100 up here against 70 to 130 offline.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 100);
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 150);
				}
				else {
					GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 150);
				}
				AudioController.Play ("Knock");
				energia = energia - 5;
			}

			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 250);
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("aaahh");
					}
					else if (suonafx == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 250);
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("aaahh");
					}
					else if (suonafx == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "palla" && destra == false) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 550);
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}

			if (col.name == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 550);
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("yell_01");
					}
					else if (suonafx == 1) {
						AudioController.Play ("yell_02");
					}
					else if (suonafx == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "palla" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 550);
				if (energia >= 1) {
					int suonafx = Random.Range (0, 3);

					if (suonafx == 0) {
						AudioController.Play ("yell_01");
					}
					else if (suonafx == 1) {
						AudioController.Play ("yell_02");
					}
					else if (suonafx == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "roccia" && destra) {
				GetComponent<Rigidbody2D> ().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 550);
				AudioController.Play ("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "confine") {
				energia = energia - 100000;
			}
		}
	}

	/// <summary>
	/// Waits 0.02 s, spawns the coin object at the unit and the corpse 1 unit lower, plays the
	/// death sound, counts the kill and adds 50 to inizio.soldi. It then destroys the unit, which
	/// ends the Update calls to morte1.
	/// </summary>
	IEnumerator attivamorto(){

		yield return new WaitForSeconds (.02f);

		var soldimorte = Instantiate ((Object)gsoldimorte, new Vector2(transform.position.x,transform.position.y), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;

		AudioController.Play ("spiaccicato");

		var bulletInstance = Instantiate ((Object)cavalieremorto, new Vector2(transform.position.x,transform.position.y-1), Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;

		inizio.morti++;

		inizio.soldi += 50;

		Destroy(this.gameObject);

	}
}
