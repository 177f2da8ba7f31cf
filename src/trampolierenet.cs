/*
 * Runs one walking enemy in a networked game: it steps sideways every frame, is pushed back and
 * loses energia when its trigger touches named or tagged colliders, plays an attack when told to,
 * and dies once its energia reaches zero. Update drives movement and watches energia,
 * OnTriggerEnter2D lowers energia, and morte1 hands death to the attivamorto coroutine. Only the
 * owner starts the death, then sends an RPC so the other peers run the same coroutine and spawn
 * their own remains. When net is true, the random delays, speeds and forces become fixed values,
 * so every instance acts the same way.
 */
using System;
using UnityEngine;
using System.Collections;

public class trampolierenet : BeardedManStudios.Network.NetworkedMonoBehavior
{
    /// <summary>
    /// Chooses between random values (false) and fixed ones (true) for speed, attack delay and
    /// knockback.
    /// </summary>
    public bool net;
    /// <summary>
    /// Money added to inizio.soldi when this enemy dies.
    /// </summary>
    public int soldiuccisione = 20;
    public float velocita = 0.15f;
    /// <summary>
    /// Health. Each hit subtracts from it, and the enemy dies on the first Update where it is zero
    /// or below.
    /// </summary>
    public int energia = 300;
    /// <summary>
    /// Guard that lets morte1 start the death only once, even though Update calls it every frame
    /// after energia drops.
    /// </summary>
    private bool uno = true;
    /// <summary>
    /// True while an attacco1 coroutine is running. It stops attaccaora from starting a second one.
    /// </summary>
    private bool attaccando;
    public float speed = 20f;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;
    private Vector3 healthScale;
    public SpriteRenderer healthBar;
    public Rigidbody2D rocket;
    private Animator anim;
    /// <summary>
    /// Walking is allowed only while this is true. The attack code clears it and Update sets it
    /// again.
    /// </summary>
    public bool corri;
    public GameObject explosion;
    public bool attacca1;
    public GameObject colliderdrago;
    /// <summary>
    /// True makes the enemy walk toward negative x. Every knockback sends it the other way, back
    /// along its path.
    /// </summary>
    public bool destra;

    void Awake()
    {
        if (net == false)
        {
            // Gives each enemy its own speed, between 0.07 and the inspector value (0.15 by
            // default).
            velocita = UnityEngine.Random.Range(0.07f, velocita);
        }
        else
        {
            // Fixed speed that is the same on every peer.
            velocita = 0.18f;
        }
        corri = true;
        anim = GetComponent<Animator>();
        // Turns the child collider on at spawn, whatever state it was saved in.
        colliderdrago.SetActive(true);
    }

    void Start()
    {
        // Clears any inspector value, so the attack loop in Update runs only after other code sets
        // attacca1.
        attacca1 = false;
    }

    void Update()
    {
        //il nemico cammina sempre. Cambia direzione in base alla direzione in cui sta camminando
			if (destra)
			{
				if(corri)
				{
					// The step is scaled by 60 * deltaTime, so velocita is in units per 60 Hz
					// frame. With 0.15 at 60 fps, the step is 0.15 * 60 * 0.0167 ≈ 0.15 units,
					// about 9 units per second.
					transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);    
				}
			}
			else if (!destra && corri)
			{
				transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);   
			}
			
        //se il sue livello energetico è sotto lo zero muore
        if (energia <= 0 || gioco.vittoria == true)
        {
            // Runs on every frame once the condition holds. The uno flag in morte1 keeps the death
            // to one time.
            morte1();
        }
        //se mentre cammina viene colpito dal giocato passa ad attaccare
        if (attacca1 == true)
        {
            // Fires the attack trigger again on every frame while attacca1 stays true, and
            // lanciaattacco1 keeps corri false.
            lanciaattacco1();
        }
        else
        {
            //se no continua a camminare
            corri = true;
        }
     
     //alla vittoria fuori dall'arena non si vedrà in atteggiamento di aggressione
     if(gioco.gigantemorto == true)
     {
     	// Fires on every frame once gioco.gigantemorto is set.
     	anim.SetTrigger("vittoria");	
     }
        

    }

    /// <summary>
    /// Every 2 seconds draws a value from 1 to 5 and jumps upward only on 2, a one-in-five chance,
    /// then starts itself again.
    /// </summary>
    IEnumerator salta()
    {
        yield return new WaitForSeconds(2f);
        int val = UnityEngine.Random.Range(1, 6);
        if (val == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(20, 50));
        }
        StartCoroutine("salta");
    }

    /// <summary>
    /// Public entry for the attack. It is ignored while an earlier attack is still running.
    /// </summary>
    public void attaccaora()
    {
        if (!attaccando) { attaccando = true; StartCoroutine("attacco1"); }
    }

        /// <summary>
        /// Waits a delay, stops walking and plays the attack, then frees attaccando. When attacca1
        /// is true it first waits twice the delay, for example 2 s plus 4 s when the delay is 2 s.
        /// Update sets corri back to true on each frame while attacca1 is false, so the stop set
        /// here ends at the next Update unless attacca1 is true.
        /// </summary>
        IEnumerator attacco1() //Boss Animation for attack
        {
			float valore;
			if (net == false)
			{
            // The float Range gives any delay from 0.5 to 5 seconds.
            valore = UnityEngine.Random.Range(0.5f, 5f);
			}
			else
			{
			 valore = 0.3f;	
			}
			yield return new WaitForSeconds(valore);
            corri = false;
            lanciaattacco1();
        if (attacca1 == true)
        {
            yield return new WaitForSeconds(valore * 2);
        }
        else
        {
            corri = true;
        }
        attaccando = false;
    }

    private void lanciaattacco1()
    {
         corri = false;
            anim.SetTrigger("attacco3");	  
    }


    /// <summary>
    /// Only the owner's copy acts here. The other peers reach attivamorto through the muore RPC, so
    /// the spawn and reward code runs once on each peer.
    /// </summary>
    private void morte1()
    {
        if (IsOwner && uno)
        {
            uno = false;
            // The owner sends the RPC to Others only and runs the coroutine itself on the next
            // line.
            RPC("muore", BeardedManStudios.Network.NetworkReceivers.Others);
            StartCoroutine("attivamorto");
        }
    }

    [BeardedManStudios.Network.SimpleNetworkedMonoBehavior.BRPC]
    private void muore()
    {
        StartCoroutine("attivamorto");
    }

    /// <summary>
    /// Each check below is a separate if, so a collider that matches more than one name or tag
    /// applies each matching effect. Damage is applied on every peer that receives the trigger, not
    /// only on the owner.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
		if (net == false)
		{
        // Ground contact: plays the shake animation, lifts the enemy, pushes it back along its
        // path, and always costs 5 energia.
        if (col.tag == "colterra")
        {
            anim.SetTrigger("terratrema");
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(70, 130));
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * UnityEngine.Random.Range(420, 580));
            }
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * UnityEngine.Random.Range(420, 580));
            }
            energia -= 5;
        }

        //se il nemico viene colpito(veloceramente) retrocede
        if (col.name == "palla")
        {
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * UnityEngine.Random.Range(500, 800));
					// The yell plays only while energia is still at least 1 before this hit's
					// damage. Range(0,3) returns 0, 1 or 2, one for each clip.
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzacentrale;
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * UnityEngine.Random.Range(500, 800));
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzacentrale;	
            }
        }

        //se il nemico viene colpito sulle gambe(veloceramente) retrocede
        if (col.tag == "roccia")
        {
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * UnityEngine.Random.Range(500, 800));
                AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;

            }
        }

        //se il nemico viene colpito sulle scarpe(lentamente) retrocede ed esce sangue
        if (col.tag == "Wall")
        {
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * UnityEngine.Random.Range(500, 800));
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzascarpe;
                if (sangue)
                {
                    // The spawned instance is stored back in sangue, so the next hit copies that
                    // instance rather than the inspector object.
                    sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                }
            }
            else if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * UnityEngine.Random.Range(500, 800));
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzascarpe;
                if (sangue)
                {
                    sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                }
            }
        }


        // This hand always pushes toward negative x, with a larger sideways force of 1400 to 1699,
        // whatever destra is.
        if (col.name == "manopiegatadx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(200, 400));
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * UnityEngine.Random.Range(1400, 1700));
					if (energia >= 1)
					{
					// Only 0 and 1 have a clip, so one roll in three adds no voice and only Knock
					// plays.
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("aaahh");	
						}
						else if (val == 1)
						{
						  AudioController.Play("aaahh2");	 
						}
					}
            AudioController.Play("Knock");
					energia -= inizio.potenzascarpe;
            if (sangue)
            {
                sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            }
        }


        // Mirror of the case above: always pushes toward positive x.
        if (col.name == "manopiegatasx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * UnityEngine.Random.Range(200, 400));
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * UnityEngine.Random.Range(1400, 1700));
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("aaahh");	
						}
						else if (val == 1)
						{
						  AudioController.Play("aaahh2");	 
						}
					}
            AudioController.Play("Knock");
				energia -= inizio.potenzascarpe;
            if (sangue)
            {
                sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            }
        }

        // Subtracting 100000 takes the default 300 energia far below zero, so the next Update
        // starts the death.
        if (col.name == "confine")
        {

            energia -= 100000;

        }

        }
        else
        {
		// Networked branch with the same checks as above. Every force is a fixed value that lies
		// inside the matching random range, so peers push the enemy by the same amount.
		if (col.tag == "colterra")
        {
            anim.SetTrigger("terratrema");
            // A fixed 100, inside the 70 to 130 range.
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 100);
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * 450);
            }
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * 450);
            }
            energia -= 5;
        }


        //se il nemico viene colpito(veloceramente) retrocede
        if (col.name == "palla")
        {
            if (!destra)
            {
                // A fixed 400 up and 550 back, inside the 300 to 1100 and 500 to 800 ranges.
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * 550);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzacentrale;
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzacentrale;	
            }
        }


        //se il nemico viene colpito sulle gambe(veloceramente) retrocede
        if (col.tag == "roccia")
        {
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
                AudioController.Play("Knock");
					energia -= inizio.potenzacentrale;
            }
        }

        //se il nemico viene colpito sulle scarpe(lentamente) retrocede ed esce sangue
        if (col.tag == "Wall")
        {
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * 550);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzascarpe;
                if (sangue)
                {
                    sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                }
            }
            else if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("yell_01");	
						}
						else if (val == 1)
						{
						  AudioController.Play("yell_02");	 
						}
						else if (val == 2)
						{
						 AudioController.Play("yell_03");	
						}
					}
					energia -= inizio.potenzascarpe;
                if (sangue)
                {
                    sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                }
            }
        }


        if (col.name == "manopiegatadx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 300);
            // A fixed 1500, inside the 1400 to 1700 range of the random branch.
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * 1500);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("aaahh");	
						}
						else if (val == 1)
						{
						  AudioController.Play("aaahh2");	 
						}
					}
			 AudioController.Play("Knock");
				energia -= inizio.potenzascarpe;
            if (sangue)
            {
                sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            }
        }


        if (col.name == "manopiegatasx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 300);
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 1500);
					if (energia >= 1)
					{
					int val = UnityEngine.Random.Range(0,3);
						if (val == 0)
						{
						 AudioController.Play("aaahh");	
						}
						else if (val == 1)
						{
						  AudioController.Play("aaahh2");	 
						}
					}
			AudioController.Play("Knock");
				energia -= inizio.potenzascarpe;
            if (sangue)
            {
                sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            }
        }

        if (col.name == "confine")
        {

            energia -= 100000;

        }
        }

    }


    /// <summary>
    /// After 0.02 s spawns the explosion prefab at the enemy's position, turned to a random angle
    /// around z.
    /// </summary>
    IEnumerator OnExplode()
    {
        yield return new WaitForSeconds(.02f);
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);
    }
    /// <summary>
    /// After 0.02 s spawns gsoldimorte at the enemy's position and cavalieremorto one unit lower,
    /// plays the squash sound, adds one to inizio.morti and soldiuccisione to inizio.soldi, then
    /// destroys this object.
    /// </summary>
    IEnumerator attivamorto()
    {
        yield return new WaitForSeconds(.02f);

        Rigidbody2D soldimorte = Instantiate((UnityEngine.Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        AudioController.Play("spiaccicato");

        //il cavaliere morto che lascia sul terreno al momento della mKorte
        Rigidbody2D bulletInstance = Instantiate((UnityEngine.Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        // These totals are raised by every peer that runs this coroutine.
        inizio.morti = inizio.morti + 1;
        inizio.soldi = inizio.soldi + soldiuccisione;
        // Destroying the object ends its coroutines and its Update, so no later frame can call
        // morte1 again.
        Destroy(this.gameObject);
    }



}
