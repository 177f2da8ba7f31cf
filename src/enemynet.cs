using UnityEngine;
using System.Collections;
using System.Collections.Generic; // dizionari

public class enemynet : BeardedManStudios.Network.NetworkedMonoBehavior
{
	public bool net;
	public int soldiuccisione=50;
	public float velocita=0.9f;
	public int energia=100;
	public float speed = 20f;

	public GameObject gsoldimorte;
	public GameObject cavalieremorto;
	public GameObject sangue;

	private Vector3 healthScale;
	public SpriteRenderer healthBar;
	public Rigidbody2D rocket;

	private Animator anim;
	private bool uno=true;
	private bool morto;
	private bool attaccando;

	public bool corri;
	public GameObject explosion;
	public bool attacca1, attacca2;
	public GameObject colliderdrago,colliderdrago2;
	public GameObject lancia;
	public GameObject spada;
	private bool lancialanciata;
	private bool nudist;
	public bool destra;
	//------------------------------------------------------------------------------------------------------
	private void Awake()
	{

		if (!net)
		{
			// Offline each knight gets its own per-frame step between 0.04 and the inspector value
			// (0.9 by default), so a group spreads out while running.
			velocita=Random.Range(0.04f,velocita);
		}
		else
		{
			// Online the step is fixed so every peer moves the knight at the same pace.
			velocita=0.15f;
		}
		corri=true;
		anim = GetComponent<Animator>();

		colliderdrago.SetActive(true);
		colliderdrago2.SetActive(true);
	}
	//------------------------------------------------------------------------------------------------------
	// Use this for initialization
	private void Start()
	{
		lancia.SetActive(true);
		attacca1=false;
		attacca2=false;
		// Starts the endless jump check loop; it is started by name so it can restart itself the
		// same way.
		StartCoroutine("salta");

	}
	//------------------------------------------------------------------------------------------------------
	// Update is called once per frame
	void Update()
	{
		// Movement is scaled by Time.deltaTime, so the speed does not depend on frame rate. When
		// destra is true the knight walks toward smaller x.
		if (destra)
		{
			if (corri)
			transform.position=new Vector2(transform.position.x-velocita * 60 * Time.deltaTime,transform.position.y);
		}
		else if (!destra)
		{
			if (corri)
			transform.position=new Vector2(transform.position.x+velocita * 60 * Time.deltaTime,transform.position.y);


		}


		// This runs every frame while the condition holds; only the owner sends the death message,
		// see morte1.
		if (energia<=0 || gioco.vittoria) morte1();

		if (gioco.gigantemorto) anim.SetTrigger("vittoria");
		// The attack flags are raised from outside this class; while one is set, or an attack is
		// under way (attaccando), running is not forced back on here.
		if (attacca1) attaccaora();
		else if (attacca2) attaccaora2();
		else if (!attaccando) corri=true;


	}
	//------------------------------------------------------------------------------------------------------

	IEnumerator salta()
	{
		// ad intervalli regolari il cavaliere (nemico) lancia un  salto a caso
		yield return new WaitForSeconds (2);
		// random tra 1 e 10 ... se è 2 salta
		int val=Random.Range(1,10);
		if (val==2)
		// il rigidbody applica una forza random per farlo saltare
		GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range (20, 50));

		// Restarting the coroutine by name makes this an endless two-second loop for the life of
		// the object; it ends only when the object is destroyed.
		StartCoroutine("salta"); // torna da capo

	}
	//------------------------------------------------------------------------------------------------------
// il nemico ad intervalli petrso a caso lancia un attacco classico e un attacco che è come fosse fermo a colpire col braccio
	public void attaccaora()
	{
		if (!attaccando) { attaccando=true; StartCoroutine("attacco1"); }
	}
	//------------------------------------------------------------------------------------------------------
	public void attaccaora2()
	{
		if (!attaccando) { attaccando=true; StartCoroutine("attaccodue"); }
	}

	//------------------------------------------------------------------------------------------------------
	IEnumerator attacco1()
	{
		float valore;
		// attacco classico con corsa
		if (!net)
		valore=Random.Range(0.3f,1f);
		else
			valore=0.8f;
		// Offline the wait is random between 0.3 and 1 second; online it is fixed at 0.8, then the
		// knight stands still for twice that (1.6 s) before running again.
		yield return new WaitForSeconds (valore);
		corri=false;
		lanciaattacco1();
		// The flag is cleared only after the first wait, so the attack is not retriggered once it
		// has been thrown.
		attacca1=false;
		yield return new WaitForSeconds (valore*2);
		corri=true;
		attaccando=false;

	}
	//------------------------------------------------------------------------------------------------------
	IEnumerator attaccodue()
	{
		corri=false;
		// attacco col braccio senza correre
		float valore;
		if (!net)
		valore=Random.Range(0.5f,5f);
		else
			valore=1f;
		// Offline the wait is 0.5 to 5 seconds; online 1 second, then 2 seconds standing before
		// running resumes.
		yield return new WaitForSeconds (valore);
		anim.SetTrigger("attacco2");
		attacca2=false;
		yield return new WaitForSeconds (valore*2);
		corri=true;
		attaccando=false;

	}
	//------------------------------------------------------------------------------------------------------
	//ATTACCO1
	private void lanciaattacco1()
	{
		corri=false;
		// si setta animazione
		if (uno)
		{
			anim.SetTrigger("attacco1");
			// The lance sprite is hidden and the sword shown, so after the throw the knight is
			// drawn holding the sword.
			lancia.GetComponent<SpriteRenderer>().enabled=false; // rompiamo la spada del cavaliere
			spada.SetActive(true);
			int speed;
			// Offline the throw speed is 15 to 36 (int range, upper bound excluded); online it is
			// fixed at 25 so peers agree.
			if (!net)
			speed=Random.Range(15,37); // randomizza la forza del suo attacco
			else
				speed=25;
			AudioController.Play("Lancia");

			// The horizontal sign follows the walking direction in Update: destra throws toward
			// negative x. The upward component is always 20.
			if (destra)
			{
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
				bulletInstance.velocity=new Vector2(-speed,20);
			}
			else
			{
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
				bulletInstance.velocity=new Vector2(speed,20);
			}


			uno=false; // serve per far lanciare l'attacco una volta sola
		}


	}
	//------------------------------------------------------------------------------------------------------
	private void morte1()
	{
		// Only the owner announces the death, so the message goes out once; other peers run the
		// same corpse routine on receipt, and the owner runs it locally because Others excludes
		// itself.
		if(IsOwner && !morto)
		{
			morto=true;
			RPC("muore",BeardedManStudios.Network.NetworkReceivers.Others);
		StartCoroutine("attivamorto");
		}
	}
	/// <summary>
	/// Called by the network on non-owner peers to play the death locally.
	/// </summary>
	[BeardedManStudios.Network.SimpleNetworkedMonoBehavior.BRPC]
	private void muore()
	{
		StartCoroutine("attivamorto");
	}
	//------------------------------------------------------------------------------------------------------
	void OnCollisionEnter2D(Collision2D other)
	{
		// se colpito da una particella dinamica perde un punto di energia
		if (other.gameObject.tag == "DynamicParticle")
			energia -= 1;

	}
	//------------------------------------------------------------------------------------------------------

	

	IEnumerator OnExplode()
	{
		// A short delay before the explosion, spawned with a random rotation so repeated
		// explosions do not look identical.
		yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, randomRotation);

	}
	//------------------------------------------------------------------------------------------------------
	private void OnTriggerEnter2D(Collider2D col)
	{
		// Offline hits use random forces; online every force is a fixed value so all peers push
		// the knight the same way.
		if (!net)
		{
			//ATTACCO1
			if (col.tag == "colterra") //se il cavalierre è stato colpito col piede e sta per terra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(70, 130));
				if (destra)
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range(100, 200));
		else
					GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range(100, 200));
				AudioController.Play("Knock");
				// A ground kick always takes exactly 5 health, whatever the upgrades.
				energia-=5; // toglie piccola vita
			}
			if (col.name == "gambasx") //se tocca con la gamba sinistra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(100, 200));
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range(100, 300));
				// The cry only plays if the knight still had health before this hit.
				// Random.Range(0,3) yields 0, 1 or 2, and 2 plays nothing, so about one hit in
				// three is silent.
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("aaahh");
					}
					else if (audio==1)
					{
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				// Damage comes from the player's boot upgrade level held in inizio.
				energia-=inizio.potenzascarpe; // gli toglie energia seguendo le variabili di quanto il giocatore ha sviluppato il suo scarpone in gioco
			}
			if (col.name == "gambadx") //se tocca con la gamba destra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(100, 200));
				GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range(100, 300));
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("aaahh");
					}
					else if (audio==1)
					{
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia-=inizio.potenzascarpe;
			}
			//------------------------------------------------------------------------------------------------------
			// se il cavaliere viene colpito da palla sul lato sinistro
			if (col.name == "palla" && !destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce (Vector3.left * Random.Range(500, 800));
				AudioController.Play("Knock");
				energia-=inizio.potenzacentrale;
			}
			// A ball hit is matched both by object name and by tag; an object that has both name
			// and tag palla on this side applies the push and damage twice.
			if (col.name == "palla" && destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range(500, 800));
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("yell_01");
					}
					else if (audio==1)
					{
						AudioController.Play("yell_02");
					}
					else if (audio==2)
					{
						AudioController.Play("yell_03");
					}
				}
				energia-=inizio.potenzacentrale;
			}
			//------------------------------------------------------------------------------------------------------
			if (col.tag == "palla" && destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range(500, 800));
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("yell_01");
					}
					else if (audio==1)
					{
						AudioController.Play("yell_02");
					}
					else if (audio==2)
					{
						AudioController.Play("yell_03");
					}
				}
				energia-=inizio.potenzacentrale;
			}
			//------------------------------------------------------------------------------------------------------
			// se il cavaliere viene colpito sul corpo da un boost lo vogliamo spedire sopra, e sempre verso opposta alla palla 
			if (col.tag == "roccia" && destra)
			{

				GetComponent<Rigidbody2D>().AddForce (Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * Random.Range(500, 800));
				AudioController.Play("Knock");
				energia-=inizio.potenzacentrale;
			}
			// Subtracting a huge value guarantees energia drops to zero or below whatever its
			// current level, so the next Update kills it.
			if (col.name == "confine") energia-=100000; // se il cavaliere esce dal campo un solco lo uccide

		}
		else
		{
			//ATTACCO1
			if (col.tag == "colterra") //se il cavalierre è stato colpito col piede e sta per terra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 100f);
				// Same knockback direction rule as offline: destra pushes toward positive x.
				if (destra)
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 150f);
				else
					GetComponent<Rigidbody2D>().AddForce (Vector3.left * 150f);
				AudioController.Play("Knock");
				energia-=5; // toglie piccola vita
			}
			if (col.name == "gambasx") //se tocca con la gamba sinistra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 150f);
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("aaahh");
					}
					else if (audio==1)
					{
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia-=inizio.potenzascarpe; // gli toglie energia seguendo le variabili di quanto il giocatore ha sviluppato il suo scarpone in gioco
			}
			if (col.name == "gambadx") //se tocca con la gamba destra
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 150f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.left * 150f);
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("aaahh");
					}
					else if (audio==1)
					{
						AudioController.Play("aaahh2");
					}
				}
				AudioController.Play("Knock");
				energia-=inizio.potenzascarpe;
			}
			//------------------------------------------------------------------------------------------------------

			// se il cavaliere viene colpito da palla sul lato sinistro
			if (col.name == "palla" && !destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 600f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.left * 600f);
				AudioController.Play("Knock");
				energia-=inizio.potenzacentrale;
			}
			if (col.name == "palla" && destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 600f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 600f);
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("yell_01");
					}
					else if (audio==1)
					{
						AudioController.Play("yell_02");
					}
					else if (audio==2)
					{
						AudioController.Play("yell_03");
					}
				}
				energia-=inizio.potenzacentrale;
			}
			//------------------------------------------------------------------------------------------------------

			if (col.tag == "palla" && destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 600f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 600f);
				if (energia>=1)
				{
					int audio=Random.Range(0,3);
					if (audio==0)
					{
						AudioController.Play("yell_01");
					}
					else if (audio==1)
					{
						AudioController.Play("yell_02");
					}
					else if (audio==2)
					{
						AudioController.Play("yell_03");
					}
				}
				energia-=inizio.potenzacentrale;
			}
			//------------------------------------------------------------------------------------------------------

			if (col.tag == "roccia" && destra)
			{
				// si da forza a terra
				GetComponent<Rigidbody2D>().AddForce (Vector3.up * 600f);
				GetComponent<Rigidbody2D>().AddForce (Vector3.right * 600f);
				AudioController.Play("Knock");
				energia-=inizio.potenzacentrale;
			}
			if (col.name == "confine") energia-=100000;
		}
	}
	//------------------------------------------------------------------------------------------------------

	private void OnTriggerExit2D(Collider2D col)
	{
		// Running resumes on leaving the player only offline; online it resumes through the attack
		// coroutines.
		if (!net)
		{
			if (col.tag == "Player")
			{
				corri=true;

			}
		}
	}
	private IEnumerator attivamorto()
	{ // il cavaliere ucciso sparisce , ri appare il cavaliere morto e una serie di soldi si spargono in giro
		// The short delay lets the current frame finish before the corpse, coins and blood are
		// spawned and the knight is removed.
		yield return new WaitForSeconds(0.02f);
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x,transform.position.y), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		AudioController.Play("spiaccicato");

		// The corpse is placed one unit below the knight so it rests on the ground level of the
		// living body.
		Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x,transform.position.y-1), Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
		if (sangue)
		{
			// The field is overwritten with the spawned copy, so the prefab reference is lost on
			// this instance; that is harmless because the object is destroyed right after.
			sangue=Instantiate(sangue, new Vector2(transform.position.x,transform.position.y-1), Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
		}
		// These totals are static and shared, so they grow on every peer that runs this routine.
		inizio.morti++; // variabili utilizzati in classifica
		inizio.soldi+=soldiuccisione; // variabili utilizzati per bottiglie
		// Destroying the object also stops the jump loop and any attack coroutines still waiting.
		Destroy (this.gameObject);
	}
	//------------------------------------------------------------------------------------------------------
}
