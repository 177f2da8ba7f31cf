/*
 * Controls a networked enemy that walks toward one side, hops now and then, attacks on request, is
 * knocked back and damaged by triggers, and dies when its energy is spent or the game is won.
 * Setting net replaces each random value with a constant so every peer simulates the same motion.
 * An attack runs through attaccaora, which starts attacco1 once and keeps the enemy still until it
 * ends; Update reads attaccando so it does not restart walking meanwhile. Death begins on the
 * owner in morte1, is mirrored to other peers through the muore RPC, and each copy finishes in
 * attivamorto.
 */
using UnityEngine;
using System.Collections;
using System; 
using UnityEngine.UI;
using BeardedManStudios.Network;

public class enemy3net : NetworkedMonoBehavior {
    /// <summary>
    /// Coins credited to inizio.soldi when this enemy's death coroutine finishes.
    /// </summary>
    public int soldiuccisione=20;
	public float velocita=0.15f;
	public int energia=300;
    /// <summary>
    /// Switches speed, hops, attack delay and knockback from random values to fixed ones.
    /// </summary>
    public bool net;
public GameObject gsoldimorte;
public GameObject cavalieremorto;
public GameObject sangue;

	/// <summary>
	/// True walks toward negative x, and hits then push toward positive x.
	/// </summary>
	public bool destra;	
	Vector3 healthScale;
    public float speed=20f;
	public SpriteRenderer healthBar;    
	public Rigidbody2D rocket;
  	private Animator anim;
	public bool corri;
	public GameObject explosion;
	bool uno=true;
	/// <summary>
	/// True from attaccaora until attacco1 finishes. It blocks a second attack and stops Update
	/// from resetting corri during the attack.
	/// </summary>
	bool attaccando;
	public bool attacca1;
	public GameObject colliderdrago;
	void Awake(){
		if(net==false){
			// Inclusive float range: the default 0.15 gives 0.07 to 0.15 units per 60 fps frame.
			velocita=UnityEngine.Random.Range(0.07f,velocita);
		} else {
            // Networked copies share one fixed speed.
            velocita=0.22f;
		}
		corri= true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive(true);
    }
void Start () {
	attacca1=false;
	StartCoroutine("salta");
}

void Update () {
		
		// Movement is scaled by Time.deltaTime: 0.15 units per 60 fps frame is about 9 units a
		// second at any frame rate.
		if(destra==true){
			if(corri==true){
				transform.position = new Vector2(transform.position.x-velocita * 60 * Time.deltaTime, transform.position.y); 
			}
		}  
		if(destra==false){
			if(corri==true){
				transform.position = new Vector2(transform.position.x+velocita * 60 * Time.deltaTime, transform.position.y); 
			}
		}
	
	// energia morte
	if(energia<=0 || gioco.vittoria==true) {
		morte1();
	}
	
	//azzioni ai
	if(attacca1==true){
		lanciaattacco1 ();
	} else if(attaccando==false){
		corri= true;
	}
	if(gioco.gigantemorto==true){
		anim.SetTrigger("vittoria");	
	}
		
}

	//azzioni
	IEnumerator salta(){
		yield return new WaitForSeconds(2f);
        int val;
        if(net==false)
            val = UnityEngine.Random.Range(1,6);
        else
            val=1;
        
        if (val == 2) 
        {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up *UnityEngine.Random.Range(20,50));
		} 
        // Restarting itself by name keeps the loop alive until the object is destroyed or the
        // coroutine is stopped by name.
        StartCoroutine("salta");
	} 
    /// <summary>
    /// Public attack request. It is ignored while an earlier attack is still running, so repeated
    /// calls do not stack coroutines.
    /// </summary>
    public void attaccaora()
    {
        if(attaccando==false){ attaccando=true; StartCoroutine("attacco1"); }
    }
	/// <summary>
	/// Offline, valore is 0.5 to 5 s. With 3 s, the enemy walks 3 s more, stops and fires the
	/// attack, then stays still 6 s before attaccando is cleared. Networked copies always wait 1 s
	/// and 2 s.
	/// </summary>
	IEnumerator attacco1(){
        float valore;

        if(net==false)
            valore=UnityEngine.Random.Range(0.5f,5f);
        else
            valore=1f;

        yield return new WaitForSeconds(valore);
		corri=false;
		lanciaattacco1 ();
		// Cleared here so Update stops firing the trigger again each frame.
		attacca1=false;
		yield return new WaitForSeconds(valore*2);
        corri = true;
        // Cleared last so a new attaccaora call is refused until the whole wait is over.
        attaccando=false;
	}
	
	/// <summary>
	/// Halts movement and sets the "attacco3" animator trigger.
	/// </summary>
	void lanciaattacco1(){
		corri=false;
		anim.SetTrigger("attacco3");
	}
	void morte1(){
        // Death starts only on the owning peer, and uno limits it to the first call.
        if (IsOwner && uno==true)
        {
            uno=false;
            // Tells every other peer to run muore before the owner starts its own death coroutine.
            RPC("muore", BeardedManStudios.Network.NetworkReceivers.Others);
            StartCoroutine("attivamorto");
        }
	}

    /// <summary>
    /// Remote side of the death: it starts attivamorto on this peer's copy without checking
    /// ownership or uno.
    /// </summary>
    [BRPC]
	void muore(){
        StartCoroutine("attivamorto");
	}
	// danno proiettile
    void OnTriggerEnter2D (Collider2D col){
		// Offline hits roll their forces from random ranges; the networked branch below uses one
		// constant for each.
		if(net==false){
			// Ground contact costs 5 energy, with a lift of 70 to 129 and a sideways shove of 420
			// to 579 against the walking direction.
			if(col.tag=="colterra"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(70,130)); 
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(420,580));
				}
				if(destra==false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(420,580));
				}
				energia=energia - 5;
			}
			if(col.name=="gambasx"){
				// A left-leg hit pushes toward positive x by 100 to 399 whatever destra is; the
				// right leg below pushes the other way.
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(100,400));
				// The cry is chosen only if energy was still positive before this hit, and a roll
				// of 2 leaves just the Knock.
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if (random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
            if (col.name == "gambadx") {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(100,400));
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if (random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
			// A collider named "palla" hurts from either side, with the push going against the
			// walking direction.
			if (col.name=="palla" && destra==false) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(500,800));
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("yell_01");
                    else if (random == 1)
                        AudioController.Play("yell_02");
                    else if (random == 2)
                        AudioController.Play("yell_03");
                    
                        

                    
                }
                
                energia =  energia - inizio.potenzacentrale;
			}
            if (col.name=="palla" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("yell_01");
                    else if (random == 1)
                        AudioController.Play("yell_02");
                    else if (random == 2)
                        AudioController.Play("yell_03");
                    
                        

                    
                }
                
                energia =  energia - inizio.potenzacentrale;
			}
			// This tag check is separate from the name checks above, so a collider named and
			// tagged "palla" with destra true is damaged twice by one contact.
			if (col.tag=="palla" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			if (col.tag=="roccia" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			// Subtracting 100000 puts energia below zero for any ordinary starting value, so the
			// next Update begins the death.
			if (col.name=="confine") {
				energia = energia - 100000;
			}
		} else {

			// Networked hits use fixed forces: 100 up and 450 sideways for ground, 150 and 200 for
			// kicks, and 400 and 550 for the ball and rocks.
			if(col.tag=="colterra"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100f); 
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * 450f);
				}
				if(destra==false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * 450f);
				}
				energia=energia - 5;
			}
			if(col.name=="gambasx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 200f);
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if (random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
            if (col.name == "gambadx") {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 200f);
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if (random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
			if (col.name=="palla" && destra==false) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 550f);
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("yell_01");
                    else if (random == 1)
                        AudioController.Play("yell_02");
                    else if (random == 2)
                        AudioController.Play("yell_03");
                }
                energia =  energia - inizio.potenzacentrale;
			}
            if (col.name=="palla" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550f);
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("yell_01");
                    else if (random == 1)
                        AudioController.Play("yell_02");
                    else if (random == 2)
                        AudioController.Play("yell_03");
                }
                energia =  energia - inizio.potenzacentrale;
			}
			if (col.tag=="palla" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550f);
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			if (col.tag=="roccia" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550f);
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			if (col.name=="confine") {
				energia = energia - 100000;
			}
		}
	}
	/// <summary>
	/// Spawns the explosion prefab after 0.02 s with a random rotation around z.
	/// </summary>
	IEnumerator OnExplode(){
		yield return new WaitForSeconds(0.02f);
	Quaternion randomRotation =  Quaternion.Euler(0f,0f,UnityEngine.Random.Range(0.0f,360.0f));
	Instantiate (explosion,transform.position,randomRotation);
}
	
	/// <summary>
	/// Runs on every peer's copy. It spawns the corpse prefab, plays the squash sound, drops
	/// cavalieremorto and optional blood one unit lower, then counts the kill and pays
	/// soldiuccisione into inizio before destroying this object.
	/// </summary>
	IEnumerator attivamorto(){
		yield return new WaitForSeconds(0.02f);
    Rigidbody2D soldimorte = Instantiate ((UnityEngine.Object)gsoldimorte ,new Vector2(transform.position.x,transform.position.y),Quaternion.Euler(new Vector3(0,0,0)))as Rigidbody2D;
    AudioController.Play("spiaccicato");
    Rigidbody2D bulletInstance = Instantiate ((UnityEngine.Object)cavalieremorto ,new Vector2(transform.position.x,transform.position.y-1),Quaternion.Euler(new Vector3(0,0,0)))as Rigidbody2D;
    if (sangue) {
			sangue = Instantiate (sangue ,new Vector2(transform.position.x,transform.position.y-1),Quaternion.Euler(new Vector3(0,0,0)))as GameObject;}
     inizio.morti++;   
     inizio.soldi=inizio.soldi + soldiuccisione;
     // Destroying the object ends the salta loop and any running attack coroutine with it.
     Destroy(gameObject); 
	}

}
