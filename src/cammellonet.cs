/*
 * Runs one walking enemy that plays either offline or over the network, as chosen by net. Update
 * moves it sideways each frame, plays the attack animation while attacca is set, and checks for
 * death. Looping coroutines make it jump at random and reset the attack state every 4 seconds.
 * OnTriggerEnter2D applies knockback and subtracts energia according to what it touched, using
 * random amounts offline and fixed ones online, with weapon powers read from inizio. When energia
 * reaches 0 or gioco.vittoria is set, the owner runs the death once and tells the other peers, and
 * each peer spawns the remains and credits money.
 */
using UnityEngine;
using System.Collections;
using BeardedManStudios.Network;

public class cammellonet :  NetworkedMonoBehavior
{
	public int soldiuccisione = 50;
	public float velocita = 0.13f;
	public int energia = 1000;
	public float speed = 20f;	
	public bool corri=true;
	bool uno = true;
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;
	Animator anim;
	public GameObject explosion;
	public bool attacca;
	public GameObject colliderdrago;
	bool nudist;
	public bool destra;
	
	
	void Awake()
	{		
		
		if (net == false) {
			// Speed is per 60 fps frame. Random.Range with floats includes both ends, so
			// the speed falls within 0.04..0.13 by default.
			velocita = Random.Range(0.04f,velocita);
		} 
		else 
		{
			// Online, a fixed speed replaces the random one, so every peer uses the same value.
			velocita = 0.17f;
		}
		corri=true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive(true);		
	}	
	

	// Use this for initialization
	void Start ()
	{
		attacca = false;
		StartCoroutine ("salta");
		StartCoroutine ("controllo");
	}	
	
	// Update is called once per frame
	void Update ()
	{
		//Check cammella orientamento.	
		if (corri == true)
		{
			// destra true moves toward negative x. Example: velocita 0.17 at 60 fps (deltaTime
			// 1/60) moves 0.17 per frame, which is 10.2 units per second at any frame rate.
			if (destra == true)
			{
				transform.position = new Vector2(transform.position.x-velocita * 60 * Time.deltaTime,transform.position.y);
				anim.SetTrigger("cammina");
			}	
			else if (destra == false)
			{			
				transform.position = new Vector2(transform.position.x+velocita * 60 * Time.deltaTime,transform.position.y);
				anim.SetTrigger("cammina");
			}
		}


		// Checked every frame while dead; morte1 guards with uno so the death runs once.
		if (energia <= 0 || gioco.vittoria == true) 
		{		
			morte1();		
		}
		
		// While attacca stays true this runs every frame and holds corri false; controllo clears
		// attacca within 4 seconds, after which the else branch lets the enemy walk again.
		if (attacca == true) 
		{
			lanciaattacco1();
		}		

		else
		{
			corri = true;
		}

		if(gioco.gigantemorto==true)
		{
			anim.SetTrigger("vittoria");
		}
		
	}
	
	
	
	IEnumerator salta()
	{

		// Each run waits 2 seconds and then starts itself again, so it loops for the object's
		// lifetime.
		yield return new WaitForSeconds(2f);
		int salto;

		if (net == false) {
						// The int overload excludes the upper bound, so salto is 1..5 and the jump
						// on 2 happens about once in five tries; online, salto is fixed at 4, so
						// that branch is not taken.
						salto = Random.Range (1, 6);
				} else {
			salto = 4;
				}
		if(salto==2)
		{
			GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range(20,50));
		}
		StartCoroutine ("salta");
	}
	
	
	
	IEnumerator attacco1()
	{
		float valore;
		if (net == false) 
		{
			valore = Random.Range (0.5f, 5f);
		} 
		else 
		{
			valore = 1f;
		}
		// Offline, the delay is a random 0.5..5 seconds; online, it is 1 second on every peer.
		yield return new WaitForSeconds(valore);
		corri = false;
		lanciaattacco1();
		attacca=false;

		yield return new WaitForSeconds(valore*2);

	}
	
	void lanciaattacco1()
	{
		corri = false;
		anim.SetTrigger("attacca");
	}
	
	
	
	
	
	void morte1()
	{

		// Should just return if this player is not the owner of the object
		if(IsOwner && uno) 
		{
			uno = false;
			RPC("muore", NetworkReceivers.Others);
			StartCoroutine("attivamorto");
		}

	}
	
	[BRPC]
	private void muore( ) 
	{
		StartCoroutine("attivamorto");		
	}
	
	IEnumerator controllo()
	{
		
		// Runs every 4 seconds and restarts itself, so any attack state is cleared at most 4
		// seconds after it was set.
		yield return new WaitForSeconds(4f);
		attacca=false;
		corri=true;
		StartCoroutine ("controllo");
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (net == false) 
		{
			// Offline, pushes use the int overload of Random.Range, which excludes the upper
			// bound. Every test is a separate if, so one collider can match several of them.
			if (col.tag == "colterra") {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (70, 130));
					if (destra == true) {
							GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range (320, 590));
					}
					if (destra == false) {							
							GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range (320, 590));
					}					
					energia = energia - 5;
			}
			if (col.name == "gambasx") {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (100, 200));
					GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range (200, 500));
					if (energia >= 1) {
							// Random.Range(0,3) gives 0..2. Values 0 and 1 pick a cry and 2 plays
							// none, so a cry sounds about two times in three; the check uses
							// energia before this hit's damage.
							int suono = Random.Range (0, 3);
							if (suono == 0) {
									AudioController.Play("aaahh");
							} 

							else if (suono == 1) {
							    AudioController.Play("aaahh2");
							}
					}
					AudioController.Play("Knock");
					// Leg hits take inizio.potenzascarpe, and the push direction depends on which
					// leg hit, not on destra.
					energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (100, 200));
					GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range (200, 500));
					if (energia >= 1) {
							int suono1 = Random.Range (0, 3);
							if (suono1 == 0) {
									AudioController.Play("aaahh");
							} 
							else if (suono1 == 1) {
							      AudioController.Play("aaahh2");
							}
					}
					AudioController.Play("Knock");
					energia = energia - inizio.potenzascarpe;
			} 
			// A ball hit pushes the enemy away from its walking direction: with destra false it
			// walks toward positive x and is pushed left.
			if (col.name == "palla" && destra == false) {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (300, 1100));
					GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range (500, 800));
					if (energia >= 1) {
							int suono2 = Random.Range (0, 3);
							if (suono2 == 0) {
									 AudioController.Play("yell_01");
							} 
							else if (suono2 == 1) {
									 AudioController.Play("yell_02");
							} 
							else if (suono2 == 2) {
									AudioController.Play("yell_03");

							}
					}
					// inizio.potenzacentrale comes from cameranet.vedicentrale according to the
					// chosen weapon, e.g. 40 for code 9.
					energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra == true) {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (300, 1100));
					GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range (500, 800));
					if (energia >= 1) {
							int suono = Random.Range (0, 3);
							if (suono == 0) {
									 AudioController.Play("yell_01");
							} else if (suono == 1) {
									 AudioController.Play("yell_02");
							} else if (suono == 2) {
									AudioController.Play("yell_03");
							}
					}
					energia = energia - inizio.potenzacentrale;
			}
			// An object both named and tagged palla, hitting while destra is true, passes the name
			// test above and this one, so potenzacentrale is subtracted twice.
			if (col.tag == "palla" && destra == true) {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (300, 1100));
					GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range (500, 800));
				AudioController.Play("Knock");
					energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "roccia" && destra == true) {
					GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (300, 1100));
					GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range (500, 800));
					AudioController.Play("Knock");
					energia = energia - inizio.potenzacentrale;
			}
			//Precipitazione nel vuoto
			if (col.name == "confine") {
					// 100000 exceeds the default 1000 energia, so falling out brings energia to 0
					// or below and Update starts the death on the next frame.
					energia = energia - 100000;
			}
		}
		if (net == true) {
			// Online, the same rules apply with fixed forces, such as 100 up and 400 sideways on
			// ground contact, so every peer applies the same push.
			if (col.tag == "colterra") {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up *100);
				if (destra == true) {
					GetComponent<Rigidbody2D>().AddForce (Vector3.right * 400);
				}
				if (destra == false) {							
					GetComponent<Rigidbody2D>().AddForce (Vector3.left *  400);
				}					
				energia = energia - 5;
			}
			if (col.name == "gambasx") {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right *300);
				if (energia >= 1) {
					int suono = Random.Range (0, 3);
					if (suono == 0) {
						AudioController.Play("aaahh");
					} 
					
					else if (suono == 1) {
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
			}
			if (col.name == "gambadx") {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce (Vector3.left *  300);
				if (energia >= 1) {
					int suono1 = Random.Range (0, 3);
					if (suono1 == 0) {
						AudioController.Play("aaahh");
					} 
					else if (suono1 == 1) {
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
			} 
			if (col.name == "palla" && destra == false) {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce (Vector3.left * 600);
				if (energia >= 1) {
					int suono2 = Random.Range (0, 3);
					if (suono2 == 0) {
						AudioController.Play("yell_01");
					} 
					else if (suono2 == 1) {
						AudioController.Play("yell_02");
					} 
					else if (suono2 == 2) {
						AudioController.Play("yell_03");
						
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra == true) {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 600);
				if (energia >= 1) {
					int suono = Random.Range (0, 3);
					if (suono == 0) {
						AudioController.Play("yell_01");
					} else if (suono == 1) {
						AudioController.Play("yell_02");
					} else if (suono == 2) {
						AudioController.Play("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "palla" && destra == true) {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 600);
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			if (col.tag == "roccia" && destra == true) {
				GetComponent<Rigidbody2D>().AddForce (Vector3.up *400);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right *600);
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;								
			}
			//Precipitazione nel vuoto
			if (col.name == "confine") {
				energia = energia - 100000;
			}

		}
	} 


	IEnumerator OnExplode() {
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
			Instantiate(explosion, transform.position, randomRotation);
		
	}
	
	IEnumerator attivamorto() {
		
		yield return new WaitForSeconds(0.02f);
		// Every peer reaches this, from morte1 on the owner or from muore elsewhere. Blood spawns
		// one unit below only if sangue is assigned, and the field is then replaced by the spawned
		// instance.
		if (sangue) {
			sangue = Instantiate (sangue, new Vector2 ( transform.position.x, transform.position.y-1),Quaternion.Euler (new Vector3 (0,0,0))) as GameObject;
		} 
		Rigidbody2D soldimorte = Instantiate ((Object)gsoldimorte, new Vector2 ( transform.position.x, transform.position.y),Quaternion.Euler (new Vector3 (0,0,0))) as Rigidbody2D;
		
		AudioController.Play("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate ((Object)cavalieremorto,new Vector2 (transform.position.x, transform.position.y-1),Quaternion.Euler (new Vector3 (0,0,0))) as Rigidbody2D;
		// These counters change on every peer that runs this, so each peer adds soldiuccisione, 50
		// by default, to its own inizio.soldi, which cameranet displays.
		inizio.morti++;
		inizio.soldi = inizio.soldi + soldiuccisione;
		Destroy(gameObject);
		
	}
}
