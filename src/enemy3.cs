/*
 * Moves one enemy along x each frame, toward negative x when destra is true, and lets it hop at
 * random and attack when attaccaora is called. Trigger hits knock it back and lower energia, and
 * at zero energia or on gioco.vittoria it spawns death objects, updates inizio's counters and
 * destroys itself. net swaps the random timings and forces for fixed ones. corri gates movement,
 * attaccando and attacca1 link the attack coroutine to Update, and uno limits death to one run.
 */
using UnityEngine;
using System.Collections;

public class enemy3 : MonoBehaviour {

    /// <summary>
    /// When true, Awake, salta, attacco1 and OnTriggerEnter2D use fixed values instead of random
    /// ranges.
    /// </summary>
    public bool net;
    
   
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	public int soldiuccisione = 20;
	
	/// <summary>
	/// Applied per frame as velocita * 60 * Time.deltaTime, so 0.15 moves 9 units per second; with
	/// net false the inspector value is the upper bound Awake draws from.
	/// </summary>
	public float velocita = 0.15f;
	public int energia = 300;
	/// <summary>
	/// Cleared by morte1 so attivamorto starts at most once.
	/// </summary>
	private bool uno = true;
	/// <summary>
	/// True from attaccaora until attacco1 ends; it blocks a second attack and keeps Update from
	/// setting corri back meanwhile.
	/// </summary>
	private bool attaccando;
	
	public float speed = 20f;
	 
	///barra della vita\\
	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;
	
	////////animazione\\\
	private Animator anim;
	
	/// <summary>
	/// Update moves the body only while this is true; lanciaattacco1 clears it, and Update and
	/// attacco1 set it again.
	/// </summary>
	public bool corri;
	
	public GameObject explosion;
	
	public bool attacca1;
	
		
	/// <summary>
	/// Must be assigned, since Awake calls SetActive on it.
	/// </summary>
	public GameObject colliderdrago;
	
	
	///destra o sinistra
	public bool destra;
	/// <summary>
	/// With net false, Random.Range(0.07f, velocita) gives, for the default 0.15, a speed between
	/// 0.07 and 0.15; with net true it is fixed at 0.22.
	/// </summary>
	void Awake(){
		
		if (net== false){
			velocita = Random.Range(0.07f, velocita);
		}
		
		if (net== true){
			velocita = 0.22f;
		}
		
		corri = true;
		
		///prendi le componenti
		anim = GetComponent<Animator>();
		
		colliderdrago.SetActive(true);
	}
	// Use this for initialization
	void Start () {
		attacca1 = false;
		
		// salta starts itself again at its end, so the hop check repeats every 2 s for the
		// object's lifetime.
		StartCoroutine("salta");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(destra == true){
			if(corri == true){
			
				transform.position = new Vector2 (transform.position.x + -velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}else if (destra == false){
			
			if(corri == true){
			
				transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}
		
		
		
		// This holds on every frame until the object is destroyed; morte1 guards with uno so the
		// death coroutine starts once.
		if(energia <= 0 || gioco.vittoria == true){
			morte1();
		}
		
		
		// attacca1 is cleared only by attacco1, so while it stays true the attack trigger fires on
		// every frame. Once it is clear and no attack is under way (attaccando), running resumes.
		if (attacca1 == true){
			
			lanciaattacco1();
		} else if (attaccando == false) {
			corri = true;
		}
		
		if(gioco.gigantemorto == true){
			anim.SetTrigger("vittoria");
		}
		
		
	
	}
	
	
	
	IEnumerator salta () {
				yield return new WaitForSeconds (2f);
				int randomnumber;
				// Integer Random.Range excludes the upper bound, so the result is 1 to 5 and a hop
				// (value 2) happens one time in five; with net true it never happens.
				if(net == false){
				randomnumber = Random.Range(1, (2+ 4));
          			} else {
				randomnumber = 1;
				
          		}
				if(randomnumber == 2){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(20, 50)));
	
				
				}
					
					StartCoroutine("salta");
	}
	
	/// <summary>
	/// A call made while an attack is under way is ignored.
	/// </summary>
	public void attaccaora () {
		
						if(attaccando == false){ attaccando = true; StartCoroutine("attacco1"); }
		
	}
	
	IEnumerator attacco1 () {
		
		float valore;
              // The float overload gives a wait of 0.5 to 5 s; with net true it is 1 s.
              if(net == false){
				valore = Random.Range(0.5f, 5);
          		} else {
				valore = 1;
				
          		}
		
					yield return new WaitForSeconds (valore);
				
					
					// Running stays off for the attack and the pause after it, since Update
					// restores corri only once attaccando is false.
					corri = false;
					
					
					lanciaattacco1();
					attacca1 = false;
					// The pause is twice the wait above, for example 3 s when valore is 1.5.
					yield return new WaitForSeconds (valore* 2);
					corri = true;
					attaccando = false;
					
	}
	
	
	void lanciaattacco1 () {
		
				corri = false;
					
					anim.SetTrigger("attacco3");
					
					
	}
	
	void morte1 () {
		if(uno == true){ uno = false; StartCoroutine("attivamorto"); }
	}
	
	
	/// <summary>
	/// Each case pushes the body and lowers energia; the two net branches differ only in random
	/// versus fixed force values.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col) {
		
		
	   if(net == false){
	   	// A colterra contact lifts the body and pushes it along +x when destra is true, against
	   	// its walking direction, and costs 5 energia.
	   	if(col.tag == "colterra"){
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(70, 130)));
				if(destra == true){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * (Random.Range(420, 580)));
				}
				
				if(destra == false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * (Random.Range(420, 580)));
				}
				
				energia -= 5;
			}
			
			if (col.name == "gambasx"){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(100, 200)));
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * (Random.Range(100, 400)));
				
				// This checks energia before the hit's damage; Random.Range(0, 3) gives 0, 1 or 2,
				// and 2 plays no cry, so a cry sounds two times in three.
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("aaahh");
					} else if(randomverso == 1) {
						AudioController.Play("aaahh2");
					}
					}
					
					
					AudioController.Play("Knock");
					energia -= inizio.potenzascarpe;
					
				
				
			}
			
			if (col.name == "gambadx"){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(100, 200)));
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * (Random.Range(100, 400)));
				
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("aaahh");
					} else if(randomverso == 1) {
						AudioController.Play("aaahh2");
						}
					}
				AudioController.Play("Knock");
					energia -= inizio.potenzascarpe;
					
			}
			
			// palla pushes against the walking direction and, while energia is at least 1, always
			// plays one of three yells.
			if (col.name == "palla" && destra == false){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(300, 1100)));
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * (Random.Range(500, 800)));
				
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("yell_01");
					} else if(randomverso == 1) {
						AudioController.Play("yell_02");
					}else if(randomverso == 2) {
						AudioController.Play("yell_03");
					}
					}
					energia -= inizio.potenzacentrale;
			}
			
			
			if (col.name == "palla" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(300, 1100)));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * (Random.Range(500, 800)));
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("yell_01");
					} else if(randomverso == 1) {
						AudioController.Play("yell_02");
					}else if(randomverso == 2) {
						AudioController.Play("yell_03");
					}
					}
					energia -= inizio.potenzacentrale;
					
			}
			
			// A collider both named and tagged palla with destra true runs this block as well as
			// the one above, taking potenzacentrale twice.
			if (col.tag == "palla" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(300, 1100)));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * (Random.Range(500, 800)));
				AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;
					
			}
			
			if (col.tag == "roccia" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * (Random.Range(300, 1100)));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * (Random.Range(500, 800)));
				AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;
					
			}
			// Subtracting 100000 makes energia non-positive for any value up to 100000, so the
			// next Update starts the death.
			if (col.name == "confine"){
					energia -= 100000;
					
			}
					
			
			
	   }else 	{
	   	// Same cases with fixed forces: 100 up and 450 sideways on colterra, 150 and 200 on the
	   	// legs, 400 and 550 on palla and roccia.
	   	if(col.tag == "colterra"){
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
				if(destra == true){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right *450);
				}
				
				if(destra == false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left *  450);
				}
				
				energia -= 5;
			}
			
			if (col.name == "gambasx"){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * 200);
				
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("aaahh");
					} else if(randomverso == 1) {
						AudioController.Play("aaahh2");
						}
					}
					AudioController.Play("Knock");
					energia -= inizio.potenzascarpe;
					
				
				
			}
			
			if (col.name == "gambadx"){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * 200);
				
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("aaahh");
					} else if(randomverso == 1) {
						AudioController.Play("aaahh2");
						}
					}
					AudioController.Play("Knock");
					energia -= inizio.potenzascarpe;
					
			}
			
			if (col.name == "palla" && destra == false){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 550);
				
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("yell_01");
					} else if(randomverso == 1) {
						AudioController.Play("yell_02");
					}else if(randomverso == 2) {
						AudioController.Play("yell_03");
					}
					}
					energia -= inizio.potenzacentrale;
			}
			
			
			if (col.name == "palla" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
				if(energia >= 1){
				int randomverso = Random.Range (0, 3);
					if(randomverso == 0){
						AudioController.Play("yell_01");
					} else if(randomverso == 1) {
						AudioController.Play("yell_02");
					}else if(randomverso == 2) {
						AudioController.Play("yell_03");
					}
					}
					energia -= inizio.potenzacentrale;
					
			}
			
			if (col.tag == "palla" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
				AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;
					
			}
			
			if (col.tag == "roccia" && destra == true){
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
				AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;
					
			}
			if (col.name == "confine"){
					energia -= 100000;
					
			}
	   }
	}
	
	
	/// <summary>
	/// After 0.02 s spawns explosion at the current position with a random z rotation.
	/// </summary>
	IEnumerator OnExplode () {
		
		
			
			
			yield return new WaitForSeconds (0.02f);
			Quaternion randomRotation = Quaternion.Euler (0f, 0f, Random.Range (0f, 360f));
			
			Instantiate(explosion, transform.position, randomRotation);
			
	}
	
	/// <summary>
	/// Spawns gsoldimorte at the position and cavalieremorto one unit lower, then sangue one unit
	/// lower only when it is assigned.
	/// </summary>
	IEnumerator attivamorto () {
		yield return new WaitForSeconds (0.02f);
        var soldimorte =
                       Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0)))as Rigidbody2D;
        AudioController.Play("spiaccicato");
        var bulletInstance =
                       Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
						 if (sangue){
						 var sangue1 =
                       Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                       
                       }
                       
       // The shared counters are updated here once, before Destroy removes the object at the end
       // of the frame.
       inizio.morti += 1;
       inizio.soldi += soldiuccisione;
        Destroy(gameObject);
	}

}
