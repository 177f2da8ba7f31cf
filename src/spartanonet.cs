/*
 * Drives one networked foot soldier that walks along x, can stop for a sword attack or leap once,
 * loses health from trigger hits, and dies by spawning corpse prefabs and paying a reward. The
 * flags corri, attaccaspada and attaccasalta hold its state: Update reads them each frame to move,
 * attack or jump, and the controllo loop sends the soldier back to walking every four seconds. The
 * net flag swaps random speeds, delays and knockback forces for fixed ones. Death starts in Update
 * once energia is at or below zero, but only the owning peer triggers it: it runs the death
 * routine locally and tells the other peers through the muore RPC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class spartanonet : BeardedManStudios.Network.NetworkedMonoBehavior
{
	/// <summary>
	/// When false, speed, attack delay and knockback forces are drawn at random; when true, fixed
	/// values are used instead.
	/// </summary>
	public bool net;
    /// <summary>
    /// Money added to inizio.soldi when this soldier's death routine runs, 50 by default.
    /// </summary>
    public int soldiuccisione = 50;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;

    private Vector3 healthScale;
    public SpriteRenderer healthBar;
    /// <summary>
    /// Base walk step per 60 fps frame; Awake overwrites it.
    /// </summary>
    public float velocita = 0.13f;
    /// <summary>
    /// Health. Trigger hits subtract from it, and any value at or below zero ends the soldier in
    /// the next Update.
    /// </summary>
    public int energia = 1000;

    public float speed = 20f;
    public Rigidbody2D rocket;
    private Animator anim;
    public GameObject explosion;
    public bool attaccaspada;
    /// <summary>
    /// True while walking; Update moves the soldier only in this state.
    /// </summary>
    public bool corri = true;
    public bool attaccasalta;
    public GameObject colliderdrago;
    void Awake()
    {
        // Offline, the speed is a random float between 0.06 and the inspector value, so 0.06 to
        // 0.13 with the default; networked peers all use 0.16.
        if (!net) velocita = Random.Range(0.06f, velocita);
        else velocita = 0.16f;
        corri = true;
        
        anim = GetComponent<Animator>();
        colliderdrago.SetActive(true);
    }
    /// <summary>
    /// Every four seconds this clears both attack flags and restores walking, then starts a fresh
    /// copy of itself, so the reset repeats until the object is destroyed.
    /// </summary>
    IEnumerator controllo()
    {

        yield return new WaitForSeconds(4);
        attaccasalta = false;
        attaccaspada = false;
        corri = true;

        StartCoroutine("controllo");


    }
    // Use this for initialization
    void Start()
    {
        attaccaspada = false;
        attaccasalta = false;
        // Starts the four-second reset loop. Start is the only caller outside the loop itself, so
        // each soldier has one chain running.
        StartCoroutine("controllo");
        
    }
    /// <summary>
    /// True walks toward negative x; knockbacks push the other way.
    /// </summary>
    public bool destra;
    bool uno;
    /// <summary>
    /// Set by morte1 so the owner sends the death RPC and starts the death routine once.
    /// </summary>
    bool morto;
    // Update is called once per frame
    void Update()
    {
        // Movement is scaled by Time.deltaTime. At 0.16 per 60 fps frame the soldier covers 9.6
        // units per second at any frame rate.
        if (corri == true)
        {
            // With destra true, x decreases. At velocita 0.13 and 30 fps, the step is 0.13 * 60 *
            // 0.033, about 0.26 units per frame.
            if (destra == true)
            {
                transform.position = new Vector2(transform.position.x - (velocita * 60 * Time.deltaTime), transform.position.y);
                anim.SetTrigger("cammina");
            }
            else if (destra == false)
            {
                transform.position = new Vector2(transform.position.x + (velocita * 60 * Time.deltaTime), transform.position.y);
                anim.SetTrigger("cammina");
            }
        }
        else if (corri == false && attaccasalta == true)
        {

                // uno is set as salta starts and nothing here clears it, so the jump fires at
                // most once per soldier.
                if (uno == false)
                {
                    uno = true;
                    StartCoroutine("salta");
                }


        }

        else if (attaccasalta == false && attaccaspada == false)
        {
            // No attack is pending, so walking resumes. A soldier stopped by resettaani starts
            // moving again through this branch on the next frame.
            corri = true;
        }


        // This check runs every frame while health is at or below zero, or after a victory; morte1
        // guards with morto so the death runs once.
        if (energia <= 0 || gioco.vittoria == true)
        {
            morte1();
        }
        // While attaccaspada stays true, lanciaattacco1 runs every frame and keeps corri false.
        // The soldier stands still until the flag is cleared, at the latest by controllo.
        if (attaccaspada == true)
        {
            lanciaattacco1();
        }
        // Once gioco.gigantemorto is set, the victory trigger is set again every frame.
        if (gioco.gigantemorto == true)
        {
            anim.SetTrigger("vittoria");
        }
    }
    /// <summary>
    /// After a very short wait, this stops walking and pushes the body 150 up and 100 sideways in
    /// the walking direction (left when destra is true), with a shout and the jump-attack
    /// animation.
    /// </summary>
    IEnumerator salta()
    {


        yield return new WaitForSeconds(0.001f);
        corri = false;
        if (destra == true)
        {

            GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
            GetComponent<Rigidbody2D>().AddForce(Vector3.left * 100);
            AudioController.Play("sparta");
            anim.SetTrigger("attaccasalto");

        }
        else if (destra == false)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
            GetComponent<Rigidbody2D>().AddForce(Vector3.right * 100);
            AudioController.Play("sparta");
            anim.SetTrigger("attaccasalto");
        }

        uno = true;
    }
    /// <summary>
    /// Waits a random 0.5 to 5 seconds offline, or exactly 1 second when networked. It then stops
    /// the soldier, fires the sword animation and clears attaccaspada; the closing wait of twice
    /// that delay has no code after it.
    /// </summary>
    IEnumerator attacco1()
    {
        float valore;

        if (!net) {
            valore =		    Random.Range(0.5f, 5f);
		} else {
			valore = 1f;
		}
        yield return new WaitForSeconds(valore);
        corri = false;
        lanciaattacco1();

        attaccaspada = false;

        yield return new WaitForSeconds(valore*2);
    }
    void lanciaattacco1()
    {

        corri = false;
        anim.SetTrigger("attaccaspada");


    }
    /// <summary>
    /// Same as lanciaattacco1, but it plays the jump-attack animation and applies no force.
    /// </summary>
    void lanciaattacco2()
    {

        corri = false;
        anim.SetTrigger("attaccasalto");


    }
    /// <summary>
    /// Stops walking and clears both attacks; the soldier stays stopped only until the next Update.
    /// </summary>
    public void resettaani()
    {
        corri = false;
        attaccaspada = false;
        attaccasalta = false;

    }
    /// <summary>
    /// Only the owning peer acts, and morto limits it to one run. It tells the other peers through
    /// muore and starts the death routine locally. Non-owners whose energia is at or below zero do
    /// nothing here and wait for the RPC.
    /// </summary>
    void morte1()
    {
		if(this.IsOwner && !morto) {
			morto = true;
			RPC("muore", BeardedManStudios.Network.NetworkReceivers.Others);
			StartCoroutine("attivamorto");
		}
    }
	
	/// <summary>
	/// BRPC marks muore as remotely callable, so receiving peers run the same death routine as the
	/// owner.
	/// </summary>
	[BeardedManStudios.Network.SimpleNetworkedMonoBehavior.BRPC]
	void muore() {
		StartCoroutine("attivamorto");
	}
    /// <summary>
    /// Applies knockback, a cry and damage according to what the trigger touched. The offline
    /// branch draws forces from ranges; the networked branch uses fixed values inside or near those
    /// ranges.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (net == false)
        {
            if (col.tag == "colterra")
            {
                // Integer Random.Range excludes the upper bound, so this gives 70 to 129.
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));

                // Ground hits push against the walking direction: with destra true the soldier
                // walks left and is pushed right.
                if (destra == true)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(320, 590));



                }
                if (destra == false)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(320, 590));



                }
                // Each ground trigger entry costs 5 health, so 200 entries use up the default
                // 1000.
                energia = energia - 5;
            }
            // gambasx always pushes right and gambadx always left, whatever destra is.
            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(200, 500));
                // Cries play only if the soldier still has at least 1 health before this hit's
                // damage.
                if (energia >= 1)
                {
                    // Range(0, 3) yields 0, 1 or 2. On 2 no cry plays, so about one hit in three
                    // makes only the Knock sound.
                    int suono = Random.Range(0, 3);
                    if (suono == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    else if (suono == 1)
                    {

                        AudioController.Play("aaahh2");
                    }



                }
                AudioController.Play("Knock");
                energia = energia - inizio.potenzascarpe;
            }
            if (col.name == "gambadx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(200, 500));
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzascarpe;
            }
            // A collider named palla pushes against the walking direction and costs
            // inizio.potenzacentrale.
            if (col.name == "palla" && destra == false)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(500, 800));
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzacentrale;
            }

            // Mirror of the block above for soldiers walking left: the push goes right.
            if (col.name == "palla" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "palla" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }
            // Rocks affect only soldiers with destra true.
            if (col.tag == "roccia" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }
            
            if (col.name == "confine")
            {

                // Touching the boundary removes 100000, so 1000 becomes -99000 and the next Update
                // kills the soldier.
                energia = energia - 100000;
            }
        }
        else
        {
            // Networked ground hits use fixed forces, 100 up and 400 sideways, both inside the
            // offline ranges.
            if (col.tag == "colterra")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);

                if (destra == true)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * 400);



                }
                if (destra == false)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * 400);



                }
                energia = energia - 5;
            }
            // Networked leg hits push 150 up and 250 sideways, again within the offline ranges.
            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 250);
                if (energia >= 1)
                {
                    int suono = Random.Range(0, 3);
                    if (suono == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    else if (suono == 1)
                    {

                        AudioController.Play("aaahh2");
                    }
                }
                AudioController.Play("Knock");
                energia = energia - inizio.potenzascarpe;
            }
            if (col.name == "gambadx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 250);
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzascarpe;
            }
            // Networked palla hits push 400 up and 550 sideways against the walking direction.
            if (col.name == "palla" && destra == false)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 550);
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzacentrale;
            }

            if (col.name == "palla" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);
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
                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "palla" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }
            if (col.tag == "roccia" && destra == true)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            if (col.name == "confine")
            {

                energia = energia - 100000;
            }
        }
    }

    /// <summary>
    /// After 0.02 seconds, spawns the explosion prefab at the soldier with a random rotation about
    /// z.
    /// </summary>
    IEnumerator OnExplode()
    {
        yield return new WaitForSeconds(0.02f);

        Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);
    }

    /// <summary>
    /// Runs on every peer that learns of the death. It spawns blood (if assigned) and the corpse
    /// prefabs, plays a sound, updates that peer's kill count and money, then destroys the soldier.
    /// </summary>
    IEnumerator attivamorto()
    {
        yield return new WaitForSeconds(0.02f);
        if (sangue)
        {
            // The field is replaced by the clone, so later reads of sangue refer to the spawned
            // instance.
            sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;


        }
        Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;

        AudioController.Play("spiaccicato");
        Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        // Each run counts one kill and adds soldiuccisione to the money, for example 50 with the
        // default.
        inizio.morti++;
        inizio.soldi = inizio.soldi + soldiuccisione;


        // Destroying the object also ends the controllo loop and any other coroutine running on
        // it.
        Destroy(gameObject);


    }
}
