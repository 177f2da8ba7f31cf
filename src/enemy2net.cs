/*
 * Drives a networked ground enemy that walks in one horizontal direction, hops now and then, plays
 * attack animations, takes damage and knockback from triggers, and dies once its energy runs out
 * or the game is won. The net flag swaps every random choice (speed, hop, attack delay, knockback
 * strength) for a fixed value, so copies on different peers behave alike. Update moves the body
 * and polls energy each frame, while OnTriggerEnter2D is the only place energy drops. Death starts
 * on the owner, is relayed to other peers by RPC, and on each copy ends in attivamorto, which
 * spawns the remains, credits the kill to the static inizio counters and destroys the object.
 */
using UnityEngine;
using System.Collections;
using BeardedManStudios.Network;
using System; 
	
public class enemy2net : NetworkedMonoBehavior {
	/// <summary>
	/// When true, every random value in this class is replaced by a constant; see Awake, salta,
	/// attacco1 and OnTriggerEnter2D.
	/// </summary>
	public bool net;
	/// <summary>
	/// Amount added to inizio.soldi when this copy runs attivamorto.
	/// </summary>
	public int soldiuccisione=30;
	/// <summary>
	/// Units moved per 60 fps frame; Awake overwrites the inspector value before the first Update.
	/// </summary>
	public float velocita=0.16f;
  /// <summary>
  /// Hit points; any value at or below zero makes Update call morte1 on every frame until the
  /// object is destroyed.
  /// </summary>
  public int energia=300;
public GameObject gsoldimorte;
public GameObject cavalieremorto;
  public GameObject sangue;

	Vector3 healthScale;
    public float speed=20f;
	public SpriteRenderer healthBar;    
	public Rigidbody2D rocket;
  	private Animator anim;
	/// <summary>
	/// While true, Update moves the enemy; attacks clear it, and Update sets it back whenever
	/// attacca1 is false.
	/// </summary>
	public bool corri;
	public GameObject explosion;
	/// <summary>
	/// Guard in morte1 so death starts once, even though Update keeps calling morte1 while energia
	/// stays at or below zero.
	/// </summary>
	bool uno=true;
	public bool attacca1;
	public GameObject colliderdrago;
	bool nudist;
	/// <summary>
	/// Walking direction: true moves toward negative x, and the knockback in OnTriggerEnter2D then
	/// pushes toward positive x, back against the walk.
	/// </summary>
	public bool destra;
	void Awake(){
		if(net==false){
			// The float overload of Random.Range includes both ends, so with the default 0.16 the
			// speed lands anywhere from 0.09 to 0.16 and a group of enemies spreads out.
			velocita=UnityEngine.Random.Range(0.09f,velocita);
		} else {
			// Networked enemies share one fixed speed so every peer moves its copy the same
			// distance per second.
			velocita=0.23f;
		}
		corri= true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive(true);
		
    }
void Start () {
	attacca1=false;
	// Started by name, so StopCoroutine("salta") can halt the hop loop.
	StartCoroutine("salta");
}

/// <summary>
/// Movement is scaled by Time.deltaTime, so the distance covered does not depend on frame rate:
/// at 0.16 units per 60 fps frame the soldier covers about 9.6 units a second.
/// </summary>
void Update () {
	//velocit√†
	if(corri==true){
		if(destra==true){
			transform.position = new Vector2(transform.position.x-velocita * 60 * Time.deltaTime, transform.position.y); 
		} else if(destra==false){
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
	} else {
		corri= true;
	}
	// Checked every frame, so the trigger is set repeatedly for as long as gioco.gigantemorto is
	// true.
	if(gioco.gigantemorto==true){
		anim.SetTrigger("vittoria");	
	}
		
}

	//azzioni
	IEnumerator salta(){
		// The hop loop waits 2 seconds per round and then starts a fresh copy of itself instead of
		// looping.
		yield return new WaitForSeconds(2f);
        int val;
        if(net==false)
            val = UnityEngine.Random.Range(1,6);
        else
            val = 1;

        if (val == 2) {
			// The upward impulse is 20 to 49.
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(20,50));
		} StartCoroutine("salta");
	} 
	
	/// <summary>
	/// Timed attack: waits valore seconds, halts and fires the attack once, then after twice as
	/// long sets corri back to true. For example, valore 2 gives a 2 s delay and a 4 s wait.
	/// Networked copies always use 1 s and 2 s.
	/// </summary>
	IEnumerator attacco1(){
        float valore;

        if (net == false)
            valore = UnityEngine.Random.Range(0.5f, 5f);
        else
            valore = 1f;

        yield return new WaitForSeconds(valore);
		corri=false;
		lanciaattacco1 ();
		attacca1=false;
		yield return new WaitForSeconds(valore*2);
        corri = true;
	}
	
	/// <summary>
	/// Stops movement and sets the "attacca3" animator trigger. It is called every frame while
	/// attacca1 is true and once from attacco1.
	/// </summary>
	void lanciaattacco1(){
		corri=false;
		anim.SetTrigger("attacca3");
	}
	void morte1(){
        // Only the owning peer starts death, and uno makes sure the RPC and the coroutine are
        // issued once.
        if(IsOwner && uno==true)
        {
            uno=false;
            // Other peers run muore, which starts the same attivamorto on their copy, so each peer
            // spawns its own remains and updates its own inizio counters.
            RPC("muore", BeardedManStudios.Network.NetworkReceivers.Others);
            StartCoroutine("attivamorto");
        }
	}

    /// <summary>
    /// Remote entry point for the RPC sent by morte1; it runs without the owner and uno checks.
    /// </summary>
    [BRPC]
	void muore(){
        StartCoroutine("attivamorto");
	}
	// danno proiettile
	void OnTriggerEnter2D (Collider2D col){
		// The offline branch draws knockback from random ranges; the networked branch below uses
		// fixed forces that fall inside those ranges, such as 400 for 320 to 589.
		if(net==false){
			// Ground contact costs 5 energy and bounces the enemy up and back against its walking
			// direction.
			if(col.tag=="colterra"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(70,130)); 
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(320,590));
				}
				if(destra==false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(320,590));
				}
				energia=energia - 5;
			}
			if(col.name=="gambasx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(100,200));
				// A cry plays only if the enemy still had energy before this hit. Range(0, 3)
				// gives 0, 1 or 2, and 2 plays no cry, so one hit in three makes only the Knock.
				if(energia >= 1)
                {
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if(random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                // Kick damage comes from the static inizio.potenzascarpe, which every enemy reads.
                energia =  energia - inizio.potenzascarpe;
			}
            if (col.name == "gambadx") {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(100,200)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * UnityEngine.Random.Range(100,200));
				if(energia>=1)
                {
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if(random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
			// The name and tag checks are separate ifs, so a collider both named and tagged
			// "palla" while destra is true passes two blocks and takes inizio.potenzacentrale off
			// twice.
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
			if (col.tag=="palla" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			// Rocks only hurt when destra is true; from the other side this trigger does nothing.
			if (col.tag=="roccia" && destra==true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * UnityEngine.Random.Range(300,1100)); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * UnityEngine.Random.Range(500,800));
				AudioController.Play("Knock");
				energia =  energia - inizio.potenzacentrale;
			}
			// With the default 300 energy, this drives energia far below zero, so the next Update
			// starts death.
			if (col.name=="confine") {
				energia = energia - 100000;
			}
		} else {

			// Fixed forces make the bounce the same on every peer.
			if(col.tag=="colterra"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100f); 
				if(destra){
					GetComponent<Rigidbody2D>().AddForce(Vector3.right * 400f);
				}
				if(destra==false){
					GetComponent<Rigidbody2D>().AddForce(Vector3.left * 400f);
				}
				energia=energia - 5;
			}
			if(col.name=="gambasx"){
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 150f);
				if(energia>=1){
                    int random = UnityEngine.Random.Range(0, 3);
                    if (random == 0)
                        AudioController.Play("aaahh");
                    else if(random == 1)
                        AudioController.Play("aaahh2");
                }
                AudioController.Play("Knock");
                energia =  energia - inizio.potenzascarpe;
			}
            if (col.name == "gambadx") {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150f); 
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150f);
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
	void OnTriggerExit2D (Collider2D col){
		if(net==false){
			// Offline only: leaving a Player trigger lets the enemy walk again.
			if(col.tag=="Player"){
				corri=true;
			}
		}
	}
	/// <summary>
	/// After 0.02 s, spawns the explosion prefab at the current position with a random spin of 0 to
	/// 360 degrees around z.
	/// </summary>
	IEnumerator OnExplode(){
		yield return new WaitForSeconds(0.02f);
	Quaternion randomRotation =  Quaternion.Euler(0f,0f,UnityEngine.Random.Range(0.0f,360.0f));
	Instantiate (explosion,transform.position,randomRotation);

}
	
	/// <summary>
	/// Death sequence, run on the owner and on each remote copy. After 0.02 s it spawns the corpse
	/// prefab at the enemy's position, plays the squash sound, places cavalieremorto and, if
	/// assigned, sangue one unit lower, then adds one kill and soldiuccisione coins to inizio
	/// before destroying this object.
	/// </summary>
	IEnumerator attivamorto(){
		yield return new WaitForSeconds(0.02f);
    Rigidbody2D soldimorte = Instantiate ((UnityEngine.Object)gsoldimorte ,new Vector2(transform.position.x,transform.position.y),Quaternion.Euler(new Vector3(0,0,0)))as Rigidbody2D;
    AudioController.Play("spiaccicato");
    Rigidbody2D bulletInstance = Instantiate ((UnityEngine.Object)cavalieremorto ,new Vector2(transform.position.x,transform.position.y-1),Quaternion.Euler(new Vector3(0,0,0)))as Rigidbody2D;
    // A Unity object reference tests false when unassigned or destroyed, so the blood effect is
    // optional.
    if (sangue) {
			sangue = Instantiate (sangue ,new Vector2(transform.position.x,transform.position.y-1),Quaternion.Euler(new Vector3(0,0,0)))as GameObject;}
     inizio.morti++;   
     inizio.soldi=inizio.soldi + soldiuccisione;
     Destroy(gameObject); 
	}
}
