/*
 * Drives one networked catapult enemy. It walks sideways each frame, loses energia from particle
 * collisions and trigger hits, fires rocket bodies, and dies on every peer once energia runs out
 * or the game is won. collidercatapultanet sets attacca1 and corri, Update turns attacca1 into the
 * looping attack coroutine, and sparaforte launches a shot. Trigger hits use random forces offline
 * and fixed forces when net is set, so the copy on each peer gets the same push. Death starts on
 * the owner, which sends the muore RPC to the other peers; each peer then spawns the remains, adds
 * to the inizio counters and destroys its own copy.
 */
using UnityEngine;
using System.Collections;
using BeardedManStudios.Network;
using BeardedManStudios;

public class catapultanet : NetworkedMonoBehavior
{

	private Vector3 healthScale;
	public SpriteRenderer healthBar;
    /// <summary>
    /// Hit points. Each peer subtracts its own hits, and reaching 0 or less makes Update call
    /// morte1. For example, 70 ground hits of 5 use up the starting 350.
    /// </summary>
    public int energia=350;
    public float speed = 20f;
	public Rigidbody2D rocket;               // Prefab of the rocket.
	private Animator anim;
	/// <summary>
	/// When set, trigger reactions and shot speed use fixed numbers instead of Random values.
	/// </summary>
	public bool net;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	/// <summary>
	/// While true, Update moves the catapult every frame. attacco clears it, and
	/// collidercatapultanet clears it while a Player stays inside its trigger.
	/// </summary>
	public bool corri;
	public GameObject explosion;
	/// <summary>
	/// Set by collidercatapultanet while a Player is inside its trigger. Together with uno still
	/// being true, it makes Update start the attack loop.
	/// </summary>
	public bool attacca1;
	public bool attacca2;
	public GameObject colliderdrago;
    /// <summary>
    /// True walks toward negative x and fires leftward; false walks toward positive x and fires
    /// rightward.
    /// </summary>
    public bool destra;
	private float velocita = 0.12f;
	/// <summary>
	/// Cleared by attacco and sparaforte and never set back in this class, so Update starts the
	/// attack coroutine at most once.
	/// </summary>
	private bool uno = true;
	/// <summary>
	/// Lets morte1 send the RPC and start the death only once on the owner.
	/// </summary>
	bool morto;
	
	
	
	void Awake(){
		// Overrides the 0.12 field initializer, so the catapult always walks 0.03 units per 60 fps
		// frame; movement is scaled by Time.deltaTime, so speed does not follow the frame rate.
		velocita = 0.03f;
		corri =  true;
		anim = GetComponent<Animator>();
		colliderdrago.SetActive(true);
		  anim.SetTrigger("cammina");
		
	}
	
	
	
	void Start () {
	
		attacca1 = false;
		
		
	}
	
	
	
	

	
	
	
	void Update () {
	
	if(corri == true){
	if(destra == true){
	
	// With velocita at 0.03, this gives 1.8 units per second at any frame rate. destra true
	// subtracts, moving the catapult toward negative x.
	transform.position = new Vector2((transform.position.x - velocita * 60 * Time.deltaTime), transform.position.y);
	}
	if(destra == false){
	transform.position = new Vector2((transform.position.x + velocita * 60 * Time.deltaTime), transform.position.y);
	
	
	}
	
	
	}
	
	
	// This runs every frame while the condition holds, and the death coroutine waits 0.02 s before
	// destroying the object; morte1 guards with morto so the death runs once.
	if (energia <= 0 || gioco.vittoria == true)
	{
		morte1();
	}
	
	
	// Checked every frame, so the victory trigger is set again on every frame while the flag
	// holds.
	if (gioco.gigantemorto == true){
	
	
			 anim.SetTrigger("vittoria");
	}
	 // attacco clears uno at once, so this starts the coroutine a single time; from then on the
	 // coroutine keeps itself running.
	 if(attacca1 == true && uno == true){
	StartCoroutine("attacco");
	}
	}
	
	
	
	/// <summary>
	/// Loops every 0.2 s: each pass stops the walk and sets the attacca animation trigger. It runs
	/// until the object is destroyed or disabled.
	/// </summary>
	IEnumerator attacco()
	{
	uno = false;
			yield return new WaitForSeconds(0.2f);
			corri = false;
			   anim.SetTrigger("attacca");
	
	// Starting a new copy by name chains the next 0.2 s pass. The current one ends right after, so
	// only one pass is waiting at any time.
	StartCoroutine("attacco");
	}
	
	
	/// <summary>
	/// Launches one rocket with vertical speed 20 and horizontal speed a, in the walking direction.
	/// Offline, a is an int from 11 to 32, because integer Random.Range excludes its upper bound.
	/// Online, a is always 29, so shots match across peers.
	/// </summary>
	public void sparaforte(){
	uno = false;
             int a;
             if (!net)
             {
                 a = Random.Range(11, 33);
             }
             else
             {
                 a = 29;
             }
             if (destra == true)
             {
                 // Facing negative x, the rocket spawns 6 units above the catapult with velocity
                 // (-a, 20), for example (-29, 20) online.
                 Rigidbody2D bulletInstance = Instantiate(rocket, new Vector2(transform.position.x, transform.position.y + 6f), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
                 bulletInstance.velocity = new Vector2(-a, 20);
             }
             else
             {
                 // Facing positive x, it spawns at the catapult's own position with velocity (a,
                 // 20).
                 Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
                 bulletInstance.velocity = new Vector2(a, 20);
             }
              AudioController.Play("Lancia");
		}
	
	
	IEnumerator attivauno()
	{
		
	
		yield return new WaitForSeconds(9.4f);
	
		attacca1 = true;
	}
	
	/// <summary>
	/// Only the owner starts the death, and other peers learn of it through muore. The RPC goes to
	/// Others only, so the owner must start attivamorto itself.
	/// </summary>
	void morte1(){
		if(IsOwner && !morto)
		{
		morto = true;
		RPC("muore", BeardedManStudios.Network.NetworkReceivers.Others);
		StartCoroutine("attivamorto");
		}
	}
	
	/// <summary>
	/// Runs on the non-owner peers when the owner sends it, and starts their death directly without
	/// the morto check.
	/// </summary>
	[BRPC]
	void muore()
	{
		StartCoroutine("attivamorto");
		
	}
	
	
	
	
	
	/// <summary>
	/// Each contact with a DynamicParticle costs 1 energia, so 350 such contacts kill a fresh
	/// catapult.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other){
	
	if(other.gameObject.tag == "DynamicParticle"){
	energia = energia - 1;
	}
	}
	
	
		
	IEnumerator OnExplode()
	{
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	
		/// <summary>
		/// Each if block whose name or tag test matches the collider applies its own push and
		/// damage. The offline half uses Random.Range forces, and the net half applies the same
		/// reactions with fixed values.
		/// </summary>
		void OnTriggerEnter2D(Collider2D col) {
			if(net == false)
			{
			if(col.tag == "colterra")
			{
				// Ground contact lifts the catapult by 70 to 129 and pushes it against its walking
				// direction: with destra true it walks toward negative x and is pushed right. Each
				// ground hit costs 5.
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
                if (destra == true)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));
                }
                else
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));
                }
				
				
				
				
				AudioController.Play("Knock");
				
				energia = energia - 5;
				
			}
			// gambasx pushes right and gambadx pushes left, and each costs inizio.potenzascarpe.
			if(col.name == "gambasx")
			{
				
					GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(200, 600));
				if(energia >= 1){
				// a is 0, 1 or 2, and only 0 and 1 play a cry, so about two in three leg hits are
				// voiced. No cry plays once energia is already below 1.
				int a = Random.Range (0,3);
				
				if(a == 0){
		AudioController.Play("aaahh");
		}
		if(a == 1){
		AudioController.Play("aaahh2");
		}
				
		}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
			
			}
			if(col.name == "gambadx")
			{
				
					GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(200, 600));
				if(energia >= 1){
				int a = Random.Range (0,3);
				
				if(a == 0){
		AudioController.Play("aaahh");
		}
		if(a == 1){
		AudioController.Play("aaahh2");
		}
				
		}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
				
				
				
			}
			// palla lifts by 300 to 1099 and pushes back against the walking direction, costing
			// inizio.potenzacentrale.
			if(col.name == "palla" && destra == false)
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.left* Random.Range(500, 800));
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.name == "palla" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* Random.Range(500, 800));
				if(energia >= 1){
		int a = Random.Range (0,3);
	
		if(a == 0){
		AudioController.Play("yell_01");
		}
		if(a == 1){
		AudioController.Play("yell_02");
		}
		if(a == 2){
			AudioController.Play("yell_03");
		}
		}
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "palla" && destra == true)
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* Random.Range(500, 800));
				if(energia >= 1){
		int a = Random.Range (0,3);
	
		if(a == 0){
		AudioController.Play("yell_01");
		}
		if(a == 1){
		AudioController.Play("yell_02");
		}
		if(a == 2){
			AudioController.Play("yell_03");
		}
		}
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "roccia" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* Random.Range(500, 800));
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			
			
			// Subtracting 100000 puts energia far below 0 from any value, for example 350 becomes
			// -99650, so the next Update on the owner starts the death.
			if(col.name == "confine")
			{
				energia = energia - 100000;
			}
		}
		else{
			
			// Online copies use fixed forces, such as 100 up and 150 sideways on ground contact;
			// the damage is the same as offline.
			if(col.tag == "colterra")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
				if(destra == true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 150);
				}
				if(destra == false){
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150);
				}
				
				
				AudioController.Play("Knock");
				
				energia = energia - 5;
				
			}
			if(col.name == "gambasx")
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 300);
				if(energia >= 1){
				int a = Random.Range (0,3);
				
				if(a == 0){
		AudioController.Play("aaahh");
		}
		if(a == 1){
		AudioController.Play("aaahh2");
		}
				
		}
				AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
				
			}
			if(col.name == "gambadx")
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 300);
				
				if(energia >= 1){
				int a = Random.Range (0,3);
				
				if(a == 0){
		AudioController.Play("aaahh");
		}
		if(a == 1){
		AudioController.Play("aaahh2");
		}
				
		}
		AudioController.Play("Knock");
				energia = energia - inizio.potenzascarpe;
				
			}
			if(col.name == "palla" && destra == false)
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 200);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left* 300);
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.name == "palla" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 200);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 300);
				if(energia >= 1){
		int a = Random.Range (0,3);
	
		if(a == 0){
		AudioController.Play("yell_01");
		}
		if(a == 1){
		AudioController.Play("yell_02");
		}
		if(a == 2){
			AudioController.Play("yell_03");
		}
		}
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "palla" && destra == true)
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 200);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 300);
				if(energia >= 1){
		int a = Random.Range (0,3);
	
		if(a == 0){
		AudioController.Play("yell_01");
		}
		if(a == 1){
		AudioController.Play("yell_02");
		}
		if(a == 2){
			AudioController.Play("yell_03");
		}
		}
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "roccia" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 200);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 300);
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			
			if(col.name == "confine")
			{
				energia = energia - 100000;
			}
			
			
		}
	
		
	}

	
	/// <summary>
	/// Runs on the owner directly and on the other peers through muore. After 0.02 s, each peer
	/// spawns its own remains, adds 1 to inizio.morti and 50 to inizio.soldi, then destroys its
	/// copy.
	/// </summary>
	IEnumerator attivamorto()
	{
		
		yield return new WaitForSeconds(0.02f);
		
		AudioController.Play("spiaccicato");
		
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		AudioController.Play("spiaccicato");
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1f), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		inizio.morti = inizio.morti + 1;
		inizio.soldi = inizio.soldi + 50;
		Destroy(gameObject);
		
	}
	
	
}
