/*
 * Runs one enemy soldier that walks sideways, attacks when its public flags are set, takes damage
 * from trigger hits and dies with a payout. Update reads corri and the two attack flags each
 * frame: walking when corri is true, a one-time jump for attaccasalta, a sword animation for
 * attaccaspada. The controllo coroutine clears the attacks every four seconds. OnTriggerEnter2D
 * pushes the body and lowers energia, and once energia reaches zero Update starts attivamorto. Hit
 * strength, the kill counter and money are static fields on inizio, and victory flags are read
 * from gioco.
 */
using UnityEngine;
using System.Collections;

public class spartano : MonoBehaviour {
	/// <summary>
	/// When true, the speed and the hit knockback forces use fixed values instead of random ones,
	/// and attacco1 waits exactly one second.
	/// </summary>
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;
	Animator anim;
	public GameObject explosion;
	/// <summary>
	/// Added to inizio.soldi when this soldier dies.
	/// </summary>
	public int soldiuccisione = 50;

	public bool attaccaspada;
	public bool attaccasalta;
	public GameObject colliderdrago;
	bool uno;
	/// <summary>
	/// Set by morte1 so the death coroutine starts only once.
	/// </summary>
	bool morto;

	public float velocita = 0.13f;
	/// <summary>
	/// Hit points, lowered in OnTriggerEnter2D; at zero or below, Update starts the death.
	/// </summary>
	public int energia = 1000;
	public float speed = 20f;
	/// <summary>
	/// Walking direction; ground hits knock the soldier the other way, rightward when true.
	/// </summary>
	public bool destra;

	public bool corri = true;
	void Awake() {
		if (net == false) {
			// The float overload of Random.Range includes both ends, so with the default 0.13 each
			// soldier gets a speed between 0.06 and 0.13.
			velocita = Random.Range(0.06f, velocita);
		}else{
			velocita = 0.16f;
		}
		corri = true;
		anim = GetComponent<Animator> ();
		// colliderdrago has to be assigned, since it is switched on here before any frame runs.
		colliderdrago.SetActive (true);
	}
	/// <summary>
	/// Loops for the object's life by restarting itself by name after each four-second wait, so an
	/// attack order lasts at most until the next tick.
	/// </summary>
	IEnumerator controllo() {
		yield return new WaitForSeconds(4f);
			attaccasalta = false;
			attaccaspada = false;
			corri = true;
		StartCoroutine ("controllo");
	}
	// Use this for initialization
	void Start () {
		attaccaspada = false;
		attaccasalta = false;
		StartCoroutine ("controllo");
	}

	// Update is called once per frame
	void Update () {
		// corri decides between walking and the attack path; lanciaattacco1 and resettaani set it
		// false.
		if (corri == true) {
			if(destra){
				// Movement is scaled by Time.deltaTime. At 0.13 units per 60 fps frame the soldier
				// covers about 7.8 units a second. When destra is true it moves toward negative x.
				gameObject.transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime,transform.position.y);
				anim.SetTrigger("cammina");
			}else{
				if(!destra){
					gameObject.transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime,transform.position.y);
					anim.SetTrigger("cammina");
				}
			}
		}else{
			if(corri == false && attaccasalta == true){
				// The uno flag is set as salta starts, so later frames with attaccasalta still
				// true don't start another jump.
				if(uno == false){
				uno = true; StartCoroutine("salta");
				}
			}else{
				// Walking comes back one frame after both attack flags are cleared, for example
				// after resettaani.
				if(attaccasalta == false && attaccaspada == false){
					corri = true;
				}
			}
		}
		// This is checked every frame, so morte1 keeps being called until attivamorto destroys the
		// object; morto makes the death start once.
		if (energia <= 0 || gioco.vittoria == true) {
			morte1 ();
		}
		// lanciaattacco1 sets corri false, so the soldier stands still and the trigger is set
		// again each frame until controllo or resettaani clears the flag.
		if (attaccaspada == true) {
			lanciaattacco1 ();
		}
		if (gioco.gigantemorto == true) {
			anim.SetTrigger ("vittoria");
		}

	}
	
	/// <summary>
	/// After a very short wait it pushes the body up by 150 and sideways by 100 in the walking
	/// direction, left when destra is true.
	/// </summary>
	IEnumerator salta() {
		yield return new WaitForSeconds(0.001f);
		corri = false;

		if (destra) {
			GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 150f);
			GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 100f);
			AudioController.Play ("sparta");
			anim.SetTrigger ("attaccasalto");
		} else {
			if (destra == false) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 150f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 100f);
				AudioController.Play ("sparta");
				anim.SetTrigger ("attaccasalto");
			}
		}
		uno = true;
	}
	/// <summary>
	/// With net off the delay is 0.5 to 5 seconds, for example 2 seconds, then the sword starts and
	/// the flag is cleared; the last wait of twice the delay changes nothing more.
	/// </summary>
	IEnumerator attacco1() {
		float valore;
		if (net == false) {
			valore = Random.Range (0.5f, 5f);
		} else {
			valore = 1f;
		}
		yield return new WaitForSeconds(valore);
		corri = false;
			lanciaattacco1();
		attaccaspada = false;
		yield return new WaitForSeconds(valore * 2f);
	}
	void lanciaattacco1() {
		corri = false;
		anim.SetTrigger ("attaccaspada");
	}
	void lanciaattacco2() {
		corri = false;
		anim.SetTrigger ("attaccasalto");
	}
	/// <summary>
	/// Stops the soldier and clears both attacks; because neither flag is then set, the next Update
	/// sets corri back to true.
	/// </summary>
	public void resettaani() {
		corri = false;
		attaccaspada = false;
		attaccasalta = false;
	}
	void morte1() {
		if (morto == false) { morto = true; StartCoroutine ("attivamorto"); }
	}
	/// <summary>
	/// Damage rules: a colterra tag costs 5, the leg colliders cost inizio.potenzascarpe, palla or
	/// roccia cost inizio.potenzacentrale, and confine costs 100000. The net branch repeats this
	/// with fixed forces.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		if (net == false) {
			if (col.tag == "colterra") {
				// The int overload of Random.Range excludes its maximum, so the upward push here
				// is 70 to 129.
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (70, 130));
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (320, 590));
				}
				if (destra == false) {
					GetComponent<Rigidbody2D> ().AddForce (Vector2.left * Random.Range (320, 590));
				}
				energia = energia - 5;
			}
			// gambasx knocks the soldier right and gambadx knocks it left.
			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (200, 500));
				// The cry plays only if energia was still positive before this hit takes it off.
				if (energia >= 1) {
					// val is 0, 1 or 2, and only 0 and 1 play a cry, so about two leg hits in
					// three give one.
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("aaahh");
					} else {
						if (val == 1) {
							AudioController.Play ("aaahh2");
						}
					}
				}

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (100, 200));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.left * Random.Range (200, 500));
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("aaahh");
					} else {
						if (val == 1) {
							AudioController.Play ("aaahh2");
						}
					}
				}

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "palla" && destra == false) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.left * Random.Range (500, 800));
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					} else {
						if (val == 1) {
							AudioController.Play ("yell_02");
						} else {
							if (val == 2) {
								AudioController.Play ("yell_03");
							}
						}
					}
				}
				energia = energia - inizio.potenzacentrale;
			}

			if (col.name == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (500, 800));
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					} else {
						if (val == 1) {
							AudioController.Play ("yell_02");
						} else {
							if (val == 2) {
								AudioController.Play ("yell_03");
							}
						}
					}
				}
				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (500, 800));

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "roccia" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (300, 1100));
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (500, 800));

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "confine") {
				// Any starting energia below 100000 goes negative, so the next Update starts the
				// death.
				energia = energia - 100000;
			}
		} else {
			// Same rules as above, but the forces are fixed: the ground push is 100 up and 400
			// sideways.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 100f);
				if (destra) {
					GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 400f);
				}
				if (destra == false) {
					GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 400f);
				}
				energia = energia - 5;
			}
			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 150f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 250f);
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("aaahh");
					} else {
						if (val == 1) {
							AudioController.Play ("aaahh2");
						}
					}
				}

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 150f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 250f);
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("aaahh");
					} else {
						if (val == 1) {
							AudioController.Play ("aaahh2");
						}
					}
				}

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzascarpe;
			}

			if (col.name == "palla" && destra == false) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 400f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.left * 550f);
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					} else {
						if (val == 1) {
							AudioController.Play ("yell_02");
						} else {
							if (val == 2) {
								AudioController.Play ("yell_03");
							}
						}
					}
				}

				energia = energia - inizio.potenzacentrale;
			}

			if (col.name == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 400f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 550f);
				if (energia >= 1) {
					int val = Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					} else {
						if (val == 1) {
							AudioController.Play ("yell_02");
						} else {
							if (val == 2) {
								AudioController.Play ("yell_03");
							}
						}
					}
				}

				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "palla" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 400f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 550f);

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzacentrale;
			}

			if (col.tag == "roccia" && destra == true) {
				GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 400f);
				GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 550f);

				AudioController.Play ("Knock");

				energia = energia - inizio.potenzacentrale;
			}


			if (col.name == "confine") {
				energia = energia - 100000;
			}

	}
}
	
	/// <summary>
	/// After 0.02 seconds it spawns the explosion prefab at the soldier with a random spin around
	/// z.
	/// </summary>
	IEnumerator OnExplode()
	{
		yield return new WaitForSeconds(0.02f);

		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	/// <summary>
	/// Spawns blood one unit below, the corpse objects and a sound, counts the kill, pays
	/// soldiuccisione and then destroys the soldier.
	/// </summary>
	IEnumerator attivamorto() {
	
		yield return new WaitForSeconds(0.02f);

		// Blood is spawned only when a prefab is assigned; the field then holds the spawned copy.
		if(sangue){
		sangue = Instantiate(sangue, new Vector2 (transform.position.x, transform.position.y - 1f), Quaternion.Euler (new Vector3 (0f, 0f, 0f))) as GameObject;
		}
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2 (transform.position.x, transform.position.y), Quaternion.Euler (new Vector3 (0f, 0f, 0f))) as Rigidbody2D;
		AudioController.Play ("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2 (transform.position.x, transform.position.y - 1f), Quaternion.Euler (new Vector3 (0f, 0f, 0f))) as Rigidbody2D;
		// These counters are static on inizio, so every soldier adds to the same totals.
		inizio.morti = inizio.morti + 1;
		 inizio.soldi = inizio.soldi + soldiuccisione;
		Destroy (gameObject);
	}
}
