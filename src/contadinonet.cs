/*
 * A walking enemy that moves sideways and sometimes hops. It plays an attack animation while
 * attacca1 is set and takes knockback and damage from trigger hits. It dies once energia reaches
 * zero or the game is won. The net flag replaces each random speed, jump choice, delay and force
 * with a fixed value. On death the owner sends the muore RPC to the other clients and runs
 * attivamorto itself, and each receiver runs attivamorto when the RPC arrives.
 */
using UnityEngine;
using System.Collections;

public class contadinonet : BeardedManStudios.Network.NetworkedMonoBehavior {
public bool net;
	/// <summary>
	/// Distance per frame at 60 fps. Awake uses it as the upper bound of a random range, or
	/// replaces it with 0.2 under net.
	/// </summary>
	public float velocita=0.18f;
	public int energia=300;
   public float speed=20;
	public int soldiuccisione=10;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;
	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;
	private Animator anim;
	/// <summary>
	/// Keeps morte1 from sending the RPC and starting attivamorto more than once, although Update
	/// calls morte1 every frame while the death condition holds.
	/// </summary>
	private bool uno=true;
	public  bool corri;
	public  GameObject explosion;
	public bool attacca1;
	public GameObject colliderdrago;
	private bool nudist;
	 public bool destra; 
	void Awake () {
     if (!net) {
      // With the default 0.18 this picks a speed between 0.08 and 0.18.
      velocita=Random.Range(0.08f,velocita);
     }
    
    else 
    {
    velocita=0.2f;
    }
	corri=true;
    anim = GetComponent<Animator> ();
    colliderdrago.SetActive(true);
	}
	void Start () {
	attacca1=false;
	
	StartCoroutine ("salta");
	
	
	}
	
	// Update is called once per frame
	void Update () {

       // Movement is scaled by Time.deltaTime, so walking speed does not follow the frame rate.
       // With destra set the enemy walks toward negative x.
       if (destra) {
     if (corri) {
      // Example: velocita 0.2 at 60 fps moves 0.2 * 60 * (1/60) = 0.2 units per frame, or 12 units
      // per second.
      transform.position = new Vector2 (transform.position.x-velocita * 60 * Time.deltaTime, transform.position.y);
    }
        }
    
  else
    if (!destra) {
    	if (corri) {
      transform.position = new Vector2 (transform.position.x+velocita * 60 * Time.deltaTime, transform.position.y);
    }
  }
    
      if (energia <= 0 || gioco.vittoria) {
			
					
          morte1();
     
	}
	
	  // collidercontadinonet sets attacca1. While it holds, running stops and the attack trigger
	  // fires every frame; once it clears, corri is forced back on every frame, overriding any
	  // corri = false written elsewhere.
	  if (attacca1) {
	lanciaattacco1();
	
}
else {
corri=true;
}

// The vittoria trigger is set on every frame while gioco.gigantemorto holds.
if (gioco.gigantemorto) {
		anim.SetTrigger("vittoria");
		}
                
 	
        	                    
	}
	
	/// <summary>
	/// Every 2 s this picks an int from 1 to 5, since int Random.Range excludes its upper bound.
	/// Only 2 makes a hop, with an upward force of 10 to 19. Under net the value is always 1, so
	/// there is no hop. The coroutine restarts itself by name until the object is destroyed.
	/// </summary>
	private IEnumerator salta() {
	yield return new WaitForSeconds(2);
	int valore;
	if (!net) {
	 valore=Random.Range(1,6);
	}
	
	else
	{
	valore=1;	
	}
     	    if (valore==2) {
   		GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(10,20)));
   		}
   		
   		
   		
   		        
        		     StartCoroutine ("salta");
    }
    
    
    
    
	/// <summary>
	/// Waits 0.3 to 1 s (a fixed 0.8 under net), stops running, fires the attack and clears
	/// attacca1, then waits twice that delay.
	/// </summary>
	private IEnumerator attacco1() {
	float valore;
	
	if (!net) {
	 valore=Random.Range(0.3f,1);
	}
	
	else
	{
	valore=0.8f;	
	}
	
	yield return new WaitForSeconds(valore);
	corri=false;

    lanciaattacco1();
    
	attacca1=false;
    yield return new WaitForSeconds(valore*2);  
	

}

/// <summary>
/// Sets no flag besides corri; Update calls it every frame while attacca1 holds.
/// </summary>
void lanciaattacco1() {
corri=false;
	
		anim.SetTrigger("attacca3");
   
	
}
    
      void morte1(){
     
     
     // Only the owner starts the death here; other copies reach attivamorto through muore.
     if (IsOwner && uno) {
     uno=false;
     RPC("muore",BeardedManStudios.Network.NetworkReceivers.Others);
     StartCoroutine ("attivamorto");
     }
     
     
   
    }
    
    /// <summary>
    /// Runs on the copies that receive the RPC sent from morte1.
    /// </summary>
    [BeardedManStudios.Network.SimpleNetworkedMonoBehavior.BRPC]
    void muore () {
      StartCoroutine ("attivamorto");
    }
    
     
    void OnTriggerEnter2D(Collider2D col) {
   
  
  // Both branches apply the same set of hits. This one draws its forces from random ranges; the
  // net branch below uses fixed forces.
  if (!net) {
  
// Landing on colterra gives an upward kick and a push toward +x under destra, which is against its
// walking direction, or toward -x otherwise, plus 5 damage.
if (col.tag== "colterra"){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(70,130)));
   
   if (destra) {
    	  GetComponent<Rigidbody2D>().AddForce ( Vector3.right * (Random.Range(320,590)) );
    	}
    
    	if (!destra) {
    	GetComponent<Rigidbody2D>().AddForce ( -Vector3.right * (Random.Range(320,590)));
    	}
    
       energia=energia-5;
    
     }
     
    
    
    
    if (col.name == "gambasx") {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(100,200)));
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * (Random.Range(200,500)));
    
    // Screams only if energia was at least 1 before this hit. quale is 0, 1 or 2, so each of the
    // two screams has a 1 in 3 chance and a third of hits stay silent.
    if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("aaahh");
                 }
                 else  if(quale==1){
                     AudioController.Play("aaahh2");
                 }
    }
    

     AudioController.Play("Knock");
     energia=energia-inizio.potenzascarpe;
     
    }
    
    
        if (col.name == "gambadx") {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(100,200)));
    GetComponent<Rigidbody2D>().AddForce ( -Vector3.right * (Random.Range(200,500)));
    
    if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("aaahh");
                 }
                 else  if(quale==1){
                     AudioController.Play("aaahh2");
                 }
    }
    
   
     AudioController.Play("Knock");
     energia=energia-inizio.potenzascarpe;
     
    }
    
    
        // & on two bools evaluates both sides but gives the same result as &&. The push follows
        // the facing: -x here and +x in the destra branch below.
        if (col.name == "palla" & !destra) {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(300,1100)));
    GetComponent<Rigidbody2D>().AddForce (-Vector3.right * (Random.Range(500,800)));
     if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("yell_01");
                 }
                 else  if(quale==1){
                     AudioController.Play("yell_02");
                 }
                  else  if(quale==2){
                     AudioController.Play("yell_03");
                 }
    }
    
     
     energia=energia-inizio.potenzacentrale;
     
    }
    
    
       if (col.name == "palla" & destra) {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(300,1100)));
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * (Random.Range(500,800)));
     if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("yell_01");
                 }
                 else  if(quale==1){
                     AudioController.Play("yell_02");
                 }
                 else  if(quale==2){
                     AudioController.Play("yell_03");
                 }
    }
     
     energia=energia-inizio.potenzacentrale;
     
    }
  
       
    // Tag checks are separate from the name checks above, so under destra an object both named and
    // tagged palla applies knockback and damage twice.
    if (col.tag== "palla" && destra){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(300,1100)));
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * (Random.Range(500,800)));
    
    AudioController.Play("Knock");
    energia=energia-inizio.potenzacentrale;
    
     }
     
     if (col.tag== "roccia" && destra){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * (Random.Range(300,1100)));
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * (Random.Range(500,800)));
    
    AudioController.Play("Knock");
    energia=energia-inizio.potenzacentrale;
    
     }

          // Subtracting 100000 drops any energia up to that amount to zero or below, so the next
          // Update starts the death.
          if (col.name=="confine") {
               energia=energia-100000;
      }
      
      
      }
      
      
      
      
  
  
  
   
   else
{
   if (col.tag== "colterra"){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 100);
   
   if (destra) {
    	  GetComponent<Rigidbody2D>().AddForce ( Vector3.right * 400 );
    	}
    
    	if (!destra) {
    	GetComponent<Rigidbody2D>().AddForce ( -Vector3.right * 400);
    	}
    
       energia=energia-5;
     }
    
    
    
    
    if (col.name == "gambasx") {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150);
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * 250);
    
    if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("aaahh");
                 }
                 else  if(quale==1){
                     AudioController.Play("aaahh2");
                 }
    }
    
     AudioController.Play("Knock");
     energia=energia-inizio.potenzascarpe;
     
    }
    
    
        if (col.name == "gambadx") {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150);
    GetComponent<Rigidbody2D>().AddForce ( -Vector3.right * 250);
    
    if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("aaahh");
                 }
                 else  if(quale==1){
                     AudioController.Play("aaahh2");
                 }
    }
    
     AudioController.Play("Knock");
     energia=energia-inizio.potenzascarpe;
     
    }
    
    
        if (col.name == "palla" & !destra) {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
    GetComponent<Rigidbody2D>().AddForce ( -Vector3.right * 550);
     if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("yell_01");
                 }
                 else  if(quale==1){
                     AudioController.Play("yell_02");
                 }
                  else  if(quale==2){
                     AudioController.Play("yell_03");
                 }
    }
    
     energia=energia-inizio.potenzacentrale;
     
    }
    
    
       if (col.name == "palla" & destra) {
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * 550);
     if (energia>=1)
     {
                 int quale=Random.Range(0,3);
                 if(quale==0){
                     AudioController.Play("yell_01");
                 }
                 else  if(quale==1){
                     AudioController.Play("yell_02");
                 }
                 else  if(quale==2){
                     AudioController.Play("yell_03");
                 }
    }
    
     energia=energia-inizio.potenzacentrale;
     
    }
  
       
    if (col.tag== "palla" && destra){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * 550);
    
    AudioController.Play("Knock");
    energia=energia-inizio.potenzacentrale;
    
     }
     
     if (col.tag== "roccia" && destra){
   GetComponent<Rigidbody2D>().AddForce (Vector3.up * 400);
    GetComponent<Rigidbody2D>().AddForce ( Vector3.right * 550);
    
    AudioController.Play("Knock");
    energia=energia-inizio.potenzacentrale;
    
     }
     
      if (col.name=="confine") {
               energia=energia-100000;
      }

}
    

}
    	
 
 
  
    
    
    /// <summary>
    /// Waits 0.02 s, then spawns the explosion at the current position, rotated a random angle
    /// about z.
    /// </summary>
    private IEnumerator OnExplode()
    {
    yield return new WaitForSeconds(0.02f);
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);
        
    }
    
    
    
    
     /// <summary>
     /// Runs on each client that reaches it. Each one spawns its own remains and raises its own
     /// copy of the static inizio counters before destroying the object.
     /// </summary>
     private IEnumerator attivamorto(){
        // FABBRICA DI SOLDI:
        yield return new WaitForSeconds(0.02f);
        if (sangue) {
   sangue= Instantiate(sangue, new Vector2(transform.position.x , transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
    }

     Rigidbody2D soldimorte =Instantiate((Object)gsoldimorte, new Vector2(transform.position.x , transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
     AudioController.Play("spiaccicato");
        Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x , transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        inizio.morti++;
        // Adds the per-kill reward, 10 by default.
        inizio.soldi+=soldiuccisione;
        Destroy(gameObject);
        
    }
   
    
    
 
    
    
    
    
}
