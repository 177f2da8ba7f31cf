/*
 * Drives one networked enemy that walks sideways, hops at random, plays an attack animation while
 * attacca1 is set, and dies on the owner first and then on other peers through the muore RPC.
 * Update moves it, checks for death and turns attacca1 into an attack on each frame. Start
 * launches two self-restarting coroutines: salta tries a hop every 2 s, and controllo clears
 * attacca1 every 4 s. Trigger hits push it and subtract energia, with random forces offline and
 * fixed ones when net is set. Each peer spawns the remains and adds soldiuccisione to
 * inizio.soldi.
 */
using UnityEngine;
using System.Collections;
using BeardedManStudios.Network;
using BeardedManStudios;

public class cavmagronet : NetworkedMonoBehavior
{

	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	/// <summary>
	/// Amount that attivamorto adds to inizio.soldi on each peer when this enemy dies.
	/// </summary>
	public int soldiuccisione = 10;
	public Rigidbody2D rocket;               // Prefab of the rocket.
	private Animator anim;
	public bool net;
	public GameObject sangue;
	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public bool corri;
	public GameObject explosion;
	public bool attacca1;
	public GameObject colliderdrago;
	 private bool nudist;
	 public bool destra;
	 /// <summary>
	 /// Hit points; Update calls morte1 at 0 or below. For example, 60 ground hits of 5 use up the
	 /// starting 300.
	 /// </summary>
	 public int energia = 300;
	 private float velocita = 0.17f;
	 public float speed = 20f;
	/// <summary>
	/// Lets morte1 send the RPC and start the death only once on the owner.
	/// </summary>
	private bool uno = true;
	
	
	
	void Awake(){
	if(!net)
	{
	// Offline speed is 0.11 to 0.19 units per 60 fps frame; online a fixed 0.20 keeps positions the same
	// on every peer.
	velocita = Random.Range(0.11f,0.19f);
	}
	else
	{
		velocita = 0.20f;
	}
	corri =  true;
	anim = GetComponent<Animator>();
	colliderdrago.SetActive(true);
	}
	
	
	
	void Start () {
	
		attacca1 = false;
		StartCoroutine("salta");
		
	
		
		StartCoroutine("controllo");
	}
	
	
	
	

	
	
	
	void Update () {
	
	if(destra == true){
		if(corri == true){
	// velocita is scaled by 60 and Time.deltaTime, so 0.15 gives 9 units per second at any frame
	// rate, and the online 0.20 gives 12.
	transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
		}
	}
	
	else
		if(destra == false && corri ==true){
		transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
		}
		
	if (energia <= 0 || gioco.vittoria)
	{
		morte1();
	}
	// While attacca1 holds, each frame stops the walk and sets the attacca3 trigger again.
	// Otherwise corri is forced back to true, so walking follows attacca1 frame by frame.
	if(attacca1 == true){
	lanciaattacco1();
	}
	else{
	corri = true;
	}
	
	
	if (gioco.gigantemorto == true){
	
	
			 anim.SetTrigger("vittoria");
	}
	}
	
	
	
	
	/// <summary>
	/// Every 2 s offline, val is an int from 1 to 5 and only 2 hops, so about one try in five gives
	/// an upward push of 30 to 69. Online, val is always 3, so networked copies never hop.
	/// </summary>
	IEnumerator salta(){
	yield return new WaitForSeconds(2f);
	int val;
	if(!net)
	{
		val = Random.Range(1,6);
	}
	else
	{
		val = 3;
	}	
		
		if(val == 2){
		GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(30, 70));
		}
	StartCoroutine("salta");
	}
	
	/// <summary>
	/// Every 4 s, this clears attacca1 and restores corri, so any attack ends at the next tick
	/// unless attacca1 is set again.
	/// </summary>
	IEnumerator controllo(){
		yield return new WaitForSeconds(4f);
	attacca1 = false;
	corri = true;
	StartCoroutine("controllo");
	}
	
	IEnumerator attacco1()
	{
		float valore;
		if(!net)
		{
			valore = Random.Range(0.5f, 5f);
		}
		else
		{
			valore = 1f;
		}
		
		

		
		
		yield return new WaitForSeconds(valore);
		corri = false;
		lanciaattacco1();
		attacca1 = false;
		yield return new WaitForSeconds(valore * 2);
		   corri = true;
	}
	
	void lanciaattacco1(){
	corri = false;
	anim.SetTrigger("attacca3");
	}
	
	/// <summary>
	/// Only the owner acts here. Clearing uno first makes later frames with energia at 0 or below
	/// do nothing; the owner then tells the other peers and starts its own death.
	/// </summary>
	void morte1(){
		if(IsOwner && uno)
		{
			uno = false;
			RPC("muore",BeardedManStudios.Network.NetworkReceivers.Others);
		StartCoroutine("attivamorto");
		}
	}
	
	[BRPC]
	void muore()
	{
		StartCoroutine("attivamorto");
		
	}
	
	
	
	
		/// <summary>
		/// Same reactions as the catapult, but with stronger sideways pushes. Ground contact pushes
		/// 320 to 589 against the walking direction and costs 5, with no Knock sound.
		/// </summary>
		void OnTriggerEnter2D(Collider2D col) {
		if(net==false){
			if(col.tag == "colterra")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
				if(destra == true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(320, 590));
				}
				if(destra == false){
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(320, 590));
				}
				
		
				
				energia = energia - 5;
				
			}
			if(col.name == "gambasx")
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(200, 500));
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
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(200, 500));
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
			// With destra false the enemy walks toward positive x, so this pushes it toward
			// negative x. It voices one of three yells instead of a Knock.
			if(col.name == "palla" && destra == false)
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.left* Random.Range(500, 800));
				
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
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "roccia" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* Random.Range(500, 800));
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			
			
			// The 100000 penalty puts energia at 0 or below from any value, for example 300
			// becomes -99700.
			if(col.name == "confine")
			{
				energia = energia - 100000;
			}
		}
		else{
			
			// Online, the forces are fixed: 400 sideways on ground contact, 250 for leg hits, and
			// 400 up with 550 sideways for palla and roccia.
			if(col.tag == "colterra")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
				
				if(destra == true){
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 400);
				}
				if(destra == false){
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 400);
				}
				
				
				
				energia = energia - 5;
				
			}
			if(col.name == "gambasx")
			{
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * 250);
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
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * 250);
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
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.left* 550);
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
			if(col.name == "palla" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 550);
				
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
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 550);
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			if(col.tag == "roccia" && destra == true)
			{
				
				
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
				GetComponent<Rigidbody2D>().AddForce(Vector3.right* 550);
				
				AudioController.Play("Knock");
				energia = energia - inizio.potenzacentrale;
				
			}
			
			if(col.name == "confine")
			{
				energia = energia - 100000;
			}
			
			
		}
	
		
	}
	
	
	IEnumerator OnExplode()
	{
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);
	}
	
	/// <summary>
	/// After 0.02 s, spawns the coin and body prefabs, plus sangue when one is assigned. It then
	/// adds 1 to inizio.morti and soldiuccisione to inizio.soldi and destroys the enemy on this
	/// peer.
	/// </summary>
	IEnumerator attivamorto()
	{
		
		yield return new WaitForSeconds(0.02f);
		
		AudioController.Play("spiaccicato");
		
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1f), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		
		
		if (sangue) {
    // The copy spawns 1 unit below, like the body, and its reference replaces the one in the
    // sangue field.
    sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1f), Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
}
		inizio.morti = inizio.morti + 1;
		inizio.soldi = inizio.soldi + soldiuccisione;
		Destroy(gameObject);
		
	}
}
