/*
 * Drives one enemy unit: it walks sideways each frame, hops at random, runs a delayed attack when
 * attaccaora is called, takes knockback and energia loss from trigger contacts, and dies once
 * energia runs out or gioco.vittoria is set. The net flag swaps the random values in Awake,
 * attacco1 and OnTriggerEnter2D for fixed ones. corri and attaccando are shared between Update and
 * the attacco1 coroutine, and Update turns running back on only while no attack is pending. Death
 * goes through morte1, whose uno flag lets attivamorto start once; attivamorto spawns remains,
 * updates inizio's counters and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class trampoliere : MonoBehaviour {
	/// <summary>
	/// Added to inizio.soldi in attivamorto when this unit dies.
	/// </summary>
	public int soldiuccisione=20;
	public bool net;
	public float velocita=0.15f;
	/// <summary>
	/// Trigger contacts subtract from this, and Update starts death once it is zero or below.
	/// </summary>
	public int energia=300;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	private Vector3 healthScale;
	public SpriteRenderer healthBar;

	public float speed = 20f;
	/// <summary>
	/// Set false on the first morte1 call so attivamorto starts only once, even though Update keeps
	/// calling morte1 every frame after energia reaches zero.
	/// </summary>
	private bool uno=true;
	/// <summary>
	/// True from attaccaora until attacco1 finishes; it blocks a second attack and keeps Update
	/// from setting corri back on mid-attack.
	/// </summary>
	private bool attaccando;

	public Rigidbody2D rocket;

	private Animator anim;
	public bool corri;
	public GameObject explosion;
	public bool attacca1;
	public GameObject colliderdrago;
	/// <summary>
	/// When true the unit walks toward negative x and knockbacks push it toward positive x; when
	/// false, the reverse.
	/// </summary>
	public bool destra;


	void Awake(){
		if(!net){
			// Float Random.Range includes both ends, so each unit gets its own pace between 0.07
			// and the Inspector value, e.g. 0.07 to 0.15 with the default.
			velocita=Random.Range(0.07f, velocita);
		}else{
			// With net set, every unit uses the same fixed pace and the Inspector value is
			// ignored.
			velocita=0.15f;
		}
		corri=true;
		anim=GetComponent<Animator>();
		colliderdrago.SetActive(true);
	}

	// Use this for initialization
	void Start () {
		attacca1=false;
	
		// Begins the hop loop, which reschedules itself every two seconds for the life of the
		// object.
		StartCoroutine("salta");
	
	}

	// Update is called once per frame
	void Update () {
		if(destra){
			if(corri){
				// Movement is scaled by Time.deltaTime, so real speed does not follow the frame
				// rate: at 0.15 per 60 fps frame that is 9 units a second.
				transform.position = new Vector2(transform.position.x-velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}else if(!destra){
			if(corri){
				transform.position = new Vector2(transform.position.x+velocita * 60 * Time.deltaTime, transform.position.y);
			}
		}

		// This runs every frame while the condition holds; the uno guard in morte1 keeps the death
		// coroutine from being started again.
		if(energia<=0 || gioco.vittoria){

			morte1();
		}
	

		// While attacca1 stays true, the attack trigger is set again every frame and running stays
		// off.
		if(attacca1){
			lanciaattacco1();
		}else if(!attaccando){
			
			// Any frame without attacca1 set and no attack under way (attaccando) turns running
			// back on.
			corri=true;
			

		}

		// The trigger is set again every frame while gioco.gigantemorto is true.
		if(gioco.gigantemorto){
			anim.SetTrigger("vittoria");

		}
		

	}
	IEnumerator salta(){
		yield return new WaitForSeconds(2);
		// Integer Random.Range excludes the upper bound and gives 1 to 5, so val==2 is a
		// one-in-five hop chance every two seconds, with a force of 20 to 49.
		int val= Random.Range (1,6);
		
		if(val==2){
			GetComponent<Rigidbody2D>().AddForce (Vector2.up * Random.Range (20,50));
		}

		
		// Each run starts a fresh copy of itself and then ends, forming a loop that lasts until
		// the object is destroyed.
		StartCoroutine("salta");
	}
	public void attaccaora(){
		// Calls made while an attack is pending are ignored.
		if(!attaccando){ attaccando=true; StartCoroutine("attacco1"); }
	}
	IEnumerator attacco1(){
		float valore;
		if(!net){
			// The unit keeps running for this delay of 0.5 to 5 seconds before it attacks, and it
			// stands still afterwards for twice as long.
			valore=Random.Range (0.5f,5);
		}else{
			valore=1;
		}
		yield return new WaitForSeconds(valore);
		corri=false;

		
		lanciaattacco1();
		// Cleared so that Update's attacca1 branch does not keep re-triggering the animation.
		attacca1=false;
		
		// Example: valore 1.5 gives 1.5 s of running, the attack, then 3 s standing before corri
		// and attaccando are restored.
		yield return new WaitForSeconds(valore*2);
		
		corri=true;
		attaccando=false;
		
		
	}
	
	void lanciaattacco1(){
		corri=false;
		anim.SetTrigger("attacco3");
	}
	void morte1(){
		if(uno){
			uno=false;
			StartCoroutine("attivamorto");
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D col){
		// Without net, each knockback force is drawn at random, and the else branch applies fixed
		// forces for the same contacts. The checks are independent ifs, so a collider that matches
		// more than one applies each effect.
		if(!net){
			if(col.tag=="colterra"){
				anim.SetTrigger("terratrema");
				// Integer ranges exclude the top, so this is 70 to 129 upward plus 420 to 579
				// sideways.
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (70,130));
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*Random.Range (420,580));
				}
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*Random.Range (420,580));
				}
				energia=energia-5;
				
			}
			if (col.name=="palla"){
				
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (300,1100));
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*Random.Range (500,800));
					// The yell plays only if energia was still positive before this hit's damage
					// is taken.
					if(energia>=1){
						// Values 0 to 2 pick one of three clips with equal chance.
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					// The damage is read from inizio.potenzacentrale at the moment of the hit.
					energia=energia-inizio.potenzacentrale;
				}else{
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (300,1100));
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*Random.Range (500,800));
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					energia=energia-inizio.potenzacentrale;
				}
				
			}
			// Rocks affect only units with destra set.
			if(col.tag=="roccia" && destra){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (300,1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right*Random.Range (500,800));
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzacentrale;
				
			}
			if(col.tag=="Wall"){
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (300,1100));
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*Random.Range (500,800));
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					// Wall contact deals inizio.potenzascarpe rather than potenzacentrale.
					energia=energia-inizio.potenzascarpe;
					if(sangue){
						// The clone is stored back into sangue, so each later hit copies the
						// latest blood instance; the if skips spawning when sangue is unset or
						// destroyed.
						sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
					}
				}else if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (300,1100));
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*Random.Range (500,800));
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					energia=energia-inizio.potenzascarpe;
					if(sangue){
						sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
					}
				}
				
				
				
			}
			if(col.name=="manopiegatadx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (200,400));
				// This pushes much harder sideways (1400 to 1699) than palla or Wall contacts do
				// (500 to 799).
				GetComponent<Rigidbody2D>().AddForce(Vector3.left*Random.Range (1400,1700));
				if(energia>=1){
					// Only values 0 and 1 have a clip, so about one hit in three plays no scream,
					// while Knock always plays.
					int valoreaudio= Random.Range(0,3);
					if(valoreaudio==0){
						AudioController.Play("aaahh");
					}else if (valoreaudio==1){
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzascarpe;
				if(sangue){
					sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
				}
				
			}
			if (col.name=="manopiegatasx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*Random.Range (200,400));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right*Random.Range (1400,1700));
				if(energia>=1){
					int valoreaudio= Random.Range(0,3);
					if(valoreaudio==0){
						AudioController.Play("aaahh");
					}else if (valoreaudio==1){
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzascarpe;
				if(sangue){
					sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
				}
				
			}
			if (col.name=="confine"){
				// Subtracting 100000 takes any energia up to that amount to zero or below, e.g.
				// 300 becomes -99700, so death begins on the next Update.
				energia=energia-100000;
			}
			
		}else{
			// Same contacts as above with fixed forces; colterra gives 100 up and 450 sideways.
			if(col.tag=="colterra"){
				anim.SetTrigger("terratrema");
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*100);
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*450);
				}
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*450);
				}
				energia=energia-5;
				
			}
			if (col.name=="palla"){
				
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*400);
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*550);
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					energia=energia-inizio.potenzacentrale;
				}else{
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*400);
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*550);
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					energia=energia-inizio.potenzacentrale;
				}
				
			}
			if(col.tag=="roccia" && destra){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right*550);
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzacentrale;
				
			}
			if(col.tag=="Wall"){
				if(!destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*400);
					GetComponent<Rigidbody2D>().AddForce(Vector3.left*550);
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					energia=energia-inizio.potenzascarpe;
					if(sangue){
						sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
					}
				}else if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.up*400);
					GetComponent<Rigidbody2D>().AddForce(Vector3.right*550);
					if(energia>=1){
						int valoreaudio= Random.Range(0,3);
						if(valoreaudio==0){
							AudioController.Play("yell_01");
						}else if (valoreaudio==1){
							AudioController.Play("yell_02");
						}else if (valoreaudio==2){
							AudioController.Play("yell_03");
						}
					}
					
					energia=energia-inizio.potenzascarpe;
					if(sangue){
						sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
					}
				}
				
				
				
			}
			// The fixed 300 up and 1500 left lie inside the random ranges used without net.
			if(col.name=="manopiegatadx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*300);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left*1500);
				if(energia>=1){
					int valoreaudio= Random.Range(0,3);
					if(valoreaudio==0){
						AudioController.Play("aaahh");
					}else if (valoreaudio==1){
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzascarpe;
				if(sangue){
					sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
				}
				
			}
			if (col.name=="manopiegatasx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up*300);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right*1500);
				if(energia>=1){
					int valoreaudio= Random.Range(0,3);
					if(valoreaudio==0){
						AudioController.Play("aaahh");
					}else if (valoreaudio==1){
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				
				energia=energia-inizio.potenzascarpe;
				if(sangue){
					sangue=Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
				}
				
			}
			if (col.name=="confine"){
				energia=energia-100000;
			}
			
			
		}
	}

	/// <summary>
	/// Waits 0.02 s, then spawns explosion at this position with a random z rotation.
	/// </summary>
	IEnumerator OnExplode()
	{
		yield return new WaitForSeconds (0.02f);

		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	
	IEnumerator attivamorto(){
		yield return new WaitForSeconds (0.02f);
		
		// Remains are spawned at the unit's position and one unit lower before Destroy runs, so
		// they stay in the scene after this object is gone.
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y) , Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		AudioController.Play("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y-1) , Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		// These counters are updated once per unit, because the uno guard in morte1 lets this
		// coroutine start only once.
		inizio.morti=inizio.morti+1;
		
		inizio.soldi+=soldiuccisione;
		// Destroying the object also stops its running coroutines, which ends the salta loop.
		Destroy (gameObject);
	}
	
}
