/*
 * A soldier that walks sideways each frame, takes damage and knock-back from triggers and
 * particles, and dies once energia reaches zero or gioco.vittoria is set. Death runs through
 * morte1 and attivamorto, which spawn two prefabs, raise inizio.morti and inizio.soldi, then
 * destroy the object. The attack coroutines share attaccando as a lock, so only one attack runs at
 * a time, and Update restores running whenever no attack holds it. net chooses fixed knock-back
 * forces, where offline play uses random ones.
 */
using UnityEngine;
using System.Collections;
using System;

public class tronco : MonoBehaviour {

    /// <summary>
    /// Selects fixed push forces in OnTriggerEnter2D, and a fixed speed in Awake.
    /// </summary>
    public bool net;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    private Vector3 healthScale; 
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;
	private Animator anim;
	public bool corri;
	/// <summary>
	/// Hit points; every damage source subtracts from it, and Update starts death once it is zero
	/// or below.
	/// </summary>
	public int energia = 250;
	public GameObject explosion;
	public float speed = 20f;
	/// <summary>
	/// One-shot guard so the death coroutine starts only once even though Update checks every
	/// frame.
	/// </summary>
	private bool uno = true;
	/// <summary>
	/// True while attacco1 or attaccodue runs; blocks new attacks and stops Update from forcing
	/// corri back on.
	/// </summary>
	private bool attaccando;
	public bool attacca1;
	public bool attacca2;
	/// <summary>
	/// World units moved per frame at 60 fps; e.g. 0.12 × 60 = 7.2 units per second.
	/// </summary>
	private float velocita = 0.12f;
	public GameObject colliderdrago;
	private bool nudist;
	/// <summary>
	/// When true the soldier walks toward negative x and is knocked toward positive x.
	/// </summary>
	public bool destra;


    /// <summary>
    /// velocita is a 60 fps frame's step, scaled by deltaTime, so speed ignores the frame rate.
    /// Online soldiers (net) all use 0.15, while offline ones get a random 0.06 to 0.09 so a group
    /// spreads out.
    /// </summary>
    void Awake()
    {
        if (net == false)
        {
            velocita = UnityEngine.Random.Range(0.06f, 0.09f);
        }
        if (net == true)
        {
            velocita = 0.15f;
        }
		corri = true;
		anim = GetComponent<Animator> ();
		colliderdrago.SetActive (true);
	}

	void Start(){
		attacca1 = false;
		attacca2 = false;
	}

   
	// Update is called once per frame
	void Update () {

		if (destra) {
			if (corri == true) {
				// Example: velocita 0.075 with deltaTime 1/60 moves 0.075 units this frame; at 30
				// fps it moves 0.15.
				transform.position = new Vector2 (transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
			}
		} else if (destra == false && corri == true) {
			transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
		}

	
		// Adds a rightward step of twice velocita on top of any walking step taken above this
		// frame.
		if (nudist) {
			transform.position = new Vector2 (transform.position.x + (velocita * 60 * Time.deltaTime * 2), transform.position.y);
			corri=false;
		}	

		// gioco.vittoria kills every soldier regardless of energia. This check runs every frame
		// until the object is destroyed; morte1 guards with uno so the death starts once.
		if (energia <= 0 || gioco.vittoria) {
			morte1 ();
		}

		// Re-fires the "vittoria" trigger on every frame while the giant is dead.
		if (gioco.gigantemorto) {
			anim.SetTrigger ("vittoria");
		}

		// While attacca2 is false and no attack is under way (attaccando), corri is forced back to
		// true every frame.
		if (attacca2) {
			attaccaora2 ();
		}else if (!attaccando) {
			corri = true;
		}

	}
    /// <summary>
    /// Every 2 seconds draws 1 to 9 (the int upper bound is exclusive), so one roll in nine gives
    /// an upward push of 100 to 199; the coroutine restarts itself by name until the object is
    /// destroyed.
    /// </summary>
    IEnumerator salta()
    {	
		yield return new WaitForSeconds (2f);

        int val = UnityEngine.Random.Range(1, 10);
        if (val == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200));
        }

        StartCoroutine("salta");
    }



	public void attaccaora(){
		
		// The lock is released only at the end of attacco1, so calls made during an attack are
		// dropped.
		if (!attaccando) { attaccando = true; StartCoroutine("attacco1"); }


	}

	public void attaccaora2(){

		if (!attaccando) { attaccando = true; StartCoroutine("attaccodue"); }
	}




	/// <summary>
	/// Runs for 0.6 s, then halts movement for 0.5 s and releases the lock, 1.1 s in total.
	/// </summary>
	IEnumerator attacco1(){

		yield return new WaitForSeconds (0.6f);


		corri = false;
		attacca1 = false;

		yield return new WaitForSeconds (0.5f);
		corri = true;
		attaccando = false;
		
	}

	IEnumerator attaccodue(){

		yield return new WaitForSeconds (0f);

		anim.SetTrigger ("attacca");
		// Clearing attacca2 stops Update from calling attaccaora2 again once this attack ends.
		attacca2 = false;
		// Holds the lock for 1 s after the animation trigger before running resumes.
		yield return new WaitForSeconds (1f);
	
		corri = true;
		attaccando = false;

	}


    void morte1()
    {
        if (uno) { uno = false; StartCoroutine("attivamorto"); }
    }   

    
    private void OnCollisionEnter2D(Collision2D other){
            // Each particle contact costs 1 point, so the default 250 energia survives 249 of
            // them.
            if (other.gameObject.tag == "DynamicParticle")
            {
                energia = energia - 1;
            } 
    }

    /// <summary>
    /// After 0.02 s spawns the explosion with a random z rotation, 2 units right of the soldier
    /// when destra, 7 units left otherwise.
    /// </summary>
    IEnumerator OnExplode()
    {   
        yield return new WaitForSeconds(0.02f);
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
        if (destra)
        {
            Instantiate(explosion, new Vector2(transform.position.x + 2, transform.position.y), randomRotation);
        }else{
            Instantiate(explosion, new Vector2(transform.position.x - 7, transform.position.y), randomRotation);
        }

    } 
   /// <summary>
   /// Every check below is an independent if, so one collider can match several of them and take
   /// each damage; offline pushes draw random magnitudes, online ones are fixed.
   /// </summary>
   private void OnTriggerEnter2D(Collider2D col){

        if (net == false)
        {
            
            if (col.tag == "colterra")
            {
                // Random.Range with ints excludes the upper bound, giving 70 to 129 upward here.
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(70, 130));
                if (destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(100,200));
                }else{
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(100,200));
                }
                AudioController.Play("Knock");
                energia = energia - 5;
                
            }

            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(200,600));

				// Cries only while still alive; Range(0, 3) yields 0, 1 or 2, so two rolls in
				// three play a cry and a 2 stays silent.
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
					
					
						AudioController.Play ("aaahh");
					} else if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
                AudioController.Play("Knock");
                // Damage comes from inizio.potenzascarpe.
                energia = energia - inizio.potenzascarpe;
            }

			if (col.name == "gambadx")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200));
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(200,600));
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
					
					
						AudioController.Play ("aaahh");
					} else if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;				

			}


			// A ball hit pushes a left-walking soldier (destra false) to the left and a
			// right-walking one to the right, always backward along its path.
			if (col.name == "palla" && destra==false){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100));

				GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(500,800));

				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			if (col.name == "palla" && destra==true){
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100));
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				if (energia >= 1) {
					// Each of the three yells has a one-in-three chance.
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					} else if (val == 1) {
						AudioController.Play ("yell_02");
					
					} else if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
				
			}
			if (col.tag == "palla" && destra==true){
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100));
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					}else if (val == 1) {
						AudioController.Play ("yell_02");
					
					} else if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
			}
			
			if (col.tag == "roccia" && destra==true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			
			// Subtracting 100000 sends any normal energia below zero, so the next Update kills the
			// soldier.
			if (col.name == "confine"){
				energia = energia - 100000;
				
			}
           
        }
        else {

            // Same checks as the offline branch, with constant forces in place of random ones.
            if (col.tag == "colterra")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
				if (destra)
				{
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * 150);
				}else{
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150);
				}
				AudioController.Play("Knock");
                energia = energia - 5;

            }

            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 250);
				
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						
						
						AudioController.Play ("aaahh");
					} else if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play ("Knock");
                energia = energia - inizio.potenzascarpe;
            }

			if (col.name == "gambadx")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 250);				
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						
						
						AudioController.Play ("aaahh");
					} else if (val == 1) {
						AudioController.Play ("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
						
			}

			if (col.name == "palla" && destra==false){
				// A fixed 400 up, inside the offline range of 300 to 1099.
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 550);
				
				
				AudioController.Play("Knock");
				
				energia = energia - inizio.potenzacentrale;
				
			}
			if (col.name == "palla" && destra==true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);

				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					}else if (val == 1) {
						AudioController.Play ("yell_02");
						
					} else if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;			
				
			}
			if (col.tag == "palla" && destra==true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
				
				if (energia >= 1) {
					int val = UnityEngine.Random.Range (0, 3);
					if (val == 0) {
						AudioController.Play ("yell_01");
					}else if (val == 1) {
						AudioController.Play ("yell_02");
						
					} else if (val == 2) {
						AudioController.Play ("yell_03");
					}
				}
				energia = energia - inizio.potenzacentrale;
				
			}
			
			if (col.tag == "roccia" && destra==true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
			}
			
			if (col.name == "confine"){
				energia = energia - 100000;
				
			}


        }

    }

	IEnumerator attivamorto(){
		yield return new WaitForSeconds(0.02f);
		// Both corpse prefabs appear at the soldier's position, the second one unit lower.
		Rigidbody2D soldimorte = Instantiate((UnityEngine.Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
		AudioController.Play("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate((UnityEngine.Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
		// The kill counter and 50 coins are credited before the object is destroyed, which also
		// stops Update's death checks.
		inizio.morti++;
		inizio.soldi += 50;
		Destroy(gameObject);

	}
}
