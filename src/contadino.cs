/*
 * Drives one walking foot soldier: it moves sideways each frame, hops at random, plays its attack
 * animation, and loses energia when trigger colliders hit it, each hit also pushing its
 * Rigidbody2D and playing sounds. Every randomized force, speed and hop roll has a fixed
 * counterpart used when net is set. Update watches energia and the shared gioco.vittoria flag, and
 * once either ends the unit, morte1 starts attivamorto, which spawns the leftovers, credits the
 * static counters on inizio and destroys the object. Kick and central-hit damage is read from
 * static values on inizio at the moment of each hit.
 */
using UnityEngine;
using System.Collections;

public class contadino : MonoBehaviour {
//VARIABILI
	public bool net;
	public GameObject gsoldimorte;	
	public GameObject cavalieremorto;
	public GameObject sangue;	
	Vector3 healthScale;
	public SpriteRenderer healthBar;
	public int soldiuccisione=10;
	public Rigidbody2D rocket;
	Animator anim;
	public float velocita=0.18f;
	/// <summary>
	/// Hit points; any value at or below zero ends the unit on the next Update. Example: 300 minus
	/// five ground contacts of 5 each leaves 275.
	/// </summary>
	public int energia=300;
	public bool corri;
	public bool attacca1;
	public float speed=20f;
	public GameObject explosion;
	public GameObject colliderdrago;
	bool nudist;
	public bool destra;
	/// <summary>
	/// Starts true and is cleared by morte1, so a death condition that holds for many frames still
	/// starts only one attivamorto.
	/// </summary>
	bool uno=true;
	void Awake(){
		if(!net){
		// Random.Range with floats is inclusive, so the inspector value is the top speed: 0.18
		// gives a speed between 0.1 and 0.18 units per 60 fps frame.
		velocita=Random.Range(0.1f,velocita);}else{
			velocita=0.2f;
		}
		corri=true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive(true)	;
	}
	void Start () {
		attacca1=false;
		StartCoroutine("salta");
	}
 
	// Update is called once per frame
	void Update () {
		// destra means moving left, toward decreasing x; movement is scaled by Time.deltaTime, so
		// speed does not depend on frame rate.
		if(destra){
	if(corri){
				transform.position= new Vector2(transform.position.x - velocita * 60 * Time.deltaTime , transform.position.y);}
		}
		else if(!destra){
				 if(corri){
		transform.position= new Vector2(transform.position.x + velocita * 60 * Time.deltaTime , transform.position.y);
		}
		}
		
		
			
		// This check runs every frame while the condition holds; morte1 guards with uno so the
		// death coroutine starts once.
		if(energia<=0||gioco.vittoria){
			morte1();
		}
		
		//CHIAMATE
		
		if(attacca1){
		lanciaattacco1();
		}else{
			corri=true;
		}
		if(gioco.gigantemorto){
			anim.SetTrigger("vittoria");
		}
	}
	
	//FUNZIONI GLOBALI
	
		private IEnumerator salta(){
		yield return new WaitForSeconds(2f);
		int val;
		if(!net){val=Random.Range(1,6);}else{
			val=1;
		}
			if (val==2){
			GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(10,20));}
		StartCoroutine("salta");
	}
	
		private IEnumerator attacco1(){
		//FISSA UN RADNODMENTE TEMPO DI ATTESA PER L'ATTACCO
		float valore;
		if(!net){valore=Random.Range(0.3f,1f);
		}else{
			valore=0.8f;
		}
		yield return new WaitForSeconds(valore);
		corri=false;
		lanciaattacco1();
		attacca1=false;
		yield return new WaitForSeconds(valore*2f);
		}
		
		private void lanciaattacco1(){
		corri=false;
		anim.SetTrigger("attacca3");
		}
		
		
		
		
		private void morte1(){
			if(uno){uno=false; StartCoroutine("attivamorto");}
		}



		/// <summary>
		/// The blocks below are separate ifs on the collider's name or tag. Integer Random.Range
		/// calls exclude their top value, so Range(70,130) gives 70 to 129.
		/// </summary>
		private void OnTriggerEnter2D(Collider2D col) {
		
		if(!net){
	// Ground contact pushes the body up and away from its walking direction (destra walks left, so
	// it is pushed right) and costs 5 energia.
	if (col.tag=="colterra"){
		GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(70,130));
		if(destra){
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*Random.Range(320,590));}
		if(!destra){
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*Random.Range(320,590));}
		energia=energia-5;}
		
		// A left-leg hit knocks the unit right, a right-leg hit knocks it left. While energia is
		// at least 1, Random.Range(0,3) gives 0, 1 or 2; 0 and 1 pick a scream, 2 plays none, and
		// the knock sound plays in every case.
		if(col.name=="gambasx"){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(100,200));
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*Random.Range(200,500));
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("aaahh");}else if(val==1){
		AudioController.Play("aaahh2");
		}
		}
		AudioController.Play("Knock");
		
		energia=energia-inizio.potenzascarpe;}
		
	
		if(col.name=="gambadx"){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(100,200));
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*Random.Range(200,500));
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("aaahh");}else if(val==1){
		AudioController.Play("aaahh2");
		}
		}
		AudioController.Play("Knock");
		energia = energia-inizio.potenzascarpe;}
		
		
		// A hit from the object named palla throws the unit back against its walking direction
		// with a large upward push; all three values of val pick a yell here.
		if(col.name=="palla"&&!destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(300,1100));
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*Random.Range(500,800));
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("yell_01");}else if(val==1){
		AudioController.Play("yell_02");
		}else if(val==2){
		AudioController.Play("yell_03");}
		}
		
		energia = energia-inizio.potenzacentrale;}
		if(col.name=="palla"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(300,1100));
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*Random.Range(500,800));
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("yell_01");}else if(val==1){
		AudioController.Play("yell_02");
		}else if(val==2){
		AudioController.Play("yell_03");}
		}
		energia = energia-inizio.potenzacentrale;}
		// Tag-based palla and roccia hits act only while destra is set, and play the knock sound
		// instead of a yell.
		if(col.tag=="palla"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(300,1100));
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*Random.Range(500,800));
		AudioController.Play("Knock");
		energia = energia-inizio.potenzacentrale;}
		
		if(col.tag=="roccia"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(300,1100));
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*Random.Range(500,800));
		AudioController.Play("Knock");
		energia = energia-inizio.potenzacentrale;}
		
		// Subtracting 100000 drives energia far below zero from any starting value set here, so
		// the next Update starts the death sequence.
		if(col.name=="confine"){energia = energia-100000;}
		}else{
		
		// Same responses as the branch above with fixed forces: 100 up and 400 sideways on the
		// ground, 150 up and 250 sideways for legs, 400 up and 550 sideways for central hits. Only
		// the scream choice stays random.
		if (col.tag=="colterra"){
		GetComponent<Rigidbody2D>().AddForce(Vector2.up*100f);
		if(destra){
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*400f);}
		if(!destra){
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*400f);}
		energia=energia-5;}
		
		if(col.name=="gambasx"){GetComponent<Rigidbody2D>().AddForce(Vector2.up*150f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*250f);
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("aaahh");}else if(val==1){
		AudioController.Play("aaahh2");
		}
		}
		AudioController.Play("Knock");
		
		energia=energia-inizio.potenzascarpe;}
		
	
		if(col.name=="gambadx"){GetComponent<Rigidbody2D>().AddForce(Vector2.up*150f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*250f);
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("aaahh");}else if(val==1){
		AudioController.Play("aaahh2");
		}
		}
		AudioController.Play("Knock");
		energia = energia-inizio.potenzascarpe;}
		
		
		if(col.name=="palla"&&!destra){
			GetComponent<Rigidbody2D>().AddForce(Vector2.up*400f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.left*550f);
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("yell_01");}else if(val==1){
		AudioController.Play("yell_02");
		}else if(val==2){
		AudioController.Play("yell_03");}
		}
		energia = energia-inizio.potenzacentrale;}
		
		if(col.name=="palla"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*400f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*550f);
		if(energia>=1){
		int val=Random.Range(0,3);
		if (val==0){
		AudioController.Play("yell_01");}else if(val==1){
		AudioController.Play("yell_02");
		}else if(val==2){
		AudioController.Play("yell_03");}
		}
		energia = energia-inizio.potenzacentrale;}
		if(col.tag=="palla"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*400f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*550f);
		AudioController.Play("Knock");
		energia = energia-inizio.potenzacentrale;}
		
		if(col.tag=="roccia"&&destra){GetComponent<Rigidbody2D>().AddForce(Vector2.up*400f);
		GetComponent<Rigidbody2D>().AddForce(Vector2.right*550f);
		AudioController.Play("Knock");
		energia = energia-inizio.potenzacentrale;}
		
		if(col.name=="confine"){energia = energia-100000;}
			}
		
	}
	
	
	
	
	
	private IEnumerator OnExplode(){
 
	yield return new WaitForSeconds(0.02f);
     Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);
        
		}
	
	
	
	
	
	
	/// <summary>
	/// Reward, kill count and Destroy come after a 0.02 s wait.
	/// </summary>
	private IEnumerator attivamorto(){
	yield return new WaitForSeconds(0.02f);
	 // Blood and the dead-body object appear one unit below the current position, the money object
	 // at it; sangue is replaced by its own instance and skipped when unassigned.
	 if(sangue){sangue=Instantiate(sangue, new Vector2(transform.position.x,transform.position.y-1) , Quaternion.Euler(new Vector3(0f,0f,0f))) as GameObject;}
	Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte,new Vector2(transform.position.x,transform.position.y) , Quaternion.Euler(new Vector3(0f,0f,0f))) as Rigidbody2D;
		AudioController.Play("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto,new Vector2(transform.position.x,transform.position.y-1) , Quaternion.Euler(new Vector3(0f,0f,0f))) as Rigidbody2D;
	// inizio.morti and inizio.soldi are static counters shared by every unit; soldiuccisione
	// defaults to 10.
	inizio.morti+=1;
	inizio.soldi+=soldiuccisione;
	Destroy(gameObject);
	}
}
