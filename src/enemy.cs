/*
 * Drives a walking enemy: it moves sideways, hops at random, attacks on request, takes damage from
 * trigger and collision contacts, and pays out and destroys itself when its energy runs out. Awake
 * picks a walking speed, which is random unless net is set. Update moves the enemy while corri is
 * true and turns the attacca1 and attacca2 flags into attack coroutines. The shared attaccando
 * flag lets only one attack run at a time. Death goes through morte1, whose morto guard makes
 * attivamorto run once. attivamorto spawns the remains, updates the shared kill and money counters
 * in inizio and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour
{
    /// <summary>
    /// When true, speed, attack delays, throw speed and knockback forces take fixed values instead
    /// of random ones; the hop roll in salta stays random either way.
    /// </summary>
    public bool net = false;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;

    /// <summary>
    /// Added to inizio.soldi once, in attivamorto.
    /// </summary>
    public int soldiuccisione = 50;

    private Vector3 healthScale;
    public SpriteRenderer healthBar;

    /// <summary>
    /// Upper bound for the random speed picked in Awake. The value is distance per frame at 60 fps,
    /// because Update multiplies it by 60 * Time.deltaTime; for example 0.5 moves 30 units per
    /// second.
    /// </summary>
    public float velocita = 0.9f;
    /// <summary>
    /// Prefab that lanciaattacco1 clones once and gives a launch velocity.
    /// </summary>
    public Rigidbody2D rocket;


    /// <summary>
    /// Trigger hits and DynamicParticle contacts reduce this, and death starts once it is zero or
    /// below. It can go far negative, for example after the 100000 taken by confine.
    /// </summary>
    public int energia = 100;

    private Animator anim;
    /// <summary>
    /// Movement switch read by Update; the attack code clears it, and Update, the attack coroutines
    /// and OnTriggerExit2D set it again.
    /// </summary>
    public bool corri;

    public GameObject explosion;
    /// <summary>
    /// Attack requests set from outside. Update turns each one into at most one running attack, and
    /// the coroutine clears the flag.
    /// </summary>
    public bool attacca1;
    public bool attacca2;

    public GameObject colliderdrago;
    public GameObject colliderdrago2;
    public GameObject lancia;
    public GameObject spada;

    public float speed = 20f;
    /// <summary>
    /// Once-only guard for the throw in lanciaattacco1; it goes false after the first throw and is
    /// never reset.
    /// </summary>
    private bool uno = true;
    
    private bool lancialanciata;
    /// <summary>
    /// Death guard: morte1 sets it before starting attivamorto, so repeated calls do nothing.
    /// </summary>
    private bool morto;
    /// <summary>
    /// True from the start of an attack coroutine until its last step. It blocks new attacks and
    /// keeps Update from turning corri back on mid-attack.
    /// </summary>
    private bool attaccando;

    private bool nudist;

    /// <summary>
    /// True means the enemy walks toward negative x and throws with negative x speed, while ground
    /// hits push it toward positive x.
    /// </summary>
    public bool destra;


    /// <summary>
    /// Runs before Start, so velocita is settled before the first Update. With the default 0.9 it
    /// becomes a random float between 0.04 and 0.9; with net it is exactly 0.15.
    /// </summary>
    private void Awake()
    {
        if (!net)
        {
            velocita = Random.Range(0.04f, velocita);
        }
        else
        {
            velocita = 0.15f;
        }

        corri = true;
        anim = GetComponent<Animator>();
        colliderdrago.SetActive(true);
        colliderdrago2.SetActive(true);
    }

    /// <summary>
    /// Shows the spear and clears both attack flags, so flags set in the Inspector cannot fire an
    /// attack on the first frame, then starts the hop loop.
    /// </summary>
    void Start()
    {
        lancia.SetActive(true);
        attacca1 = false;
        attacca2 = false;

        StartCoroutine("salta");
    }



    
    // Update is called once per frame
    void Update ()
    {

        // Movement is scaled by Time.deltaTime, so actual speed does not depend on frame rate.
        // When destra is true the enemy walks toward negative x.
        if (destra)
        {
            if (corri)
            {
                transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
            }
        }
        else if (!destra)
        {
            if (corri)
            {
                transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
            }
        }

    
        // This check runs every frame while energy stays at or below zero; morte1 guards with
        // morto so attivamorto starts once.
        if (energia <= 0 || gioco.vittoria)
        {
            morte1();
        }

        if (gioco.gigantemorto)
        {
            // The trigger is set again on every frame while gioco.gigantemorto stays true.
            anim.SetTrigger("vittoria");
        }


        // attacca1 takes priority over attacca2. While an attack is under way (attaccando) no
        // other one starts, however long the flag stays set.
        if (attacca1)
        {
            attaccaora();
        }

        else if (attacca2)
        {
            attaccaora2();
        }

        else if (!attaccando)
        {
            // With no pending attack and none under way, running resumes.
            corri = true;
        }
    }

    /// <summary>
    /// Hop loop: every 2 seconds it rolls and may push the enemy upward. It starts a new copy of
    /// itself instead of looping, so it keeps running until the object is destroyed.
    /// </summary>
    IEnumerator salta ()
    {
        yield return new WaitForSeconds(2);

        // The int overload leaves out the upper bound, so the roll is 1 to 9 and hits 2 about one
        // time in nine; the push is then 20 to 49.
        int val = Random.Range(1, 10);

        if(val == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(20, 50));


        }

        StartCoroutine("salta");

    }




    /// <summary>
    /// Update calls this on every frame while attacca1 is true; the check-and-set on attaccando
    /// means only the first call starts a coroutine.
    /// </summary>
    public void attaccaora()
    {
        if (!attaccando) { attaccando = true; StartCoroutine("attacco1"); }
    }


    public void attaccaora2()
    {
        if (!attaccando) { attaccando = true; StartCoroutine("attaccodue"); }
    }
    

    /// <summary>
    /// Waits a delay, throws, then waits twice that delay before walking again. Example: valore 0.5
    /// throws after 0.5 s and resumes running 1 s later; with net the times are 0.8 s then 1.6 s.
    /// </summary>
    IEnumerator attacco1()
    {
        float valore;

        if (!net)
        {

             valore = Random.Range(0.3f, 1f);

        }
        else
        {
            valore = 0.8f;
        }

        yield return new WaitForSeconds(valore);

        corri = false;

        lanciaattacco1();

        // Cleared only after the throw. Until then Update keeps calling attaccaora, which returns
        // at once because attaccando is set.
        attacca1 = false;

        // attaccando keeps Update from setting corri back to true during this wait.
        yield return new WaitForSeconds(valore * 2);

        corri = true;
        attaccando = false;


    }

    /// <summary>
    /// Unlike attacco1, this stops running at once. It waits 0.5 to 5 s (1 s with net) before the
    /// animation trigger, and twice that before running again.
    /// </summary>
    IEnumerator attaccodue()
    {
        corri = false;

        float valore;

        if (!net)
        {
             valore = Random.Range(0.5f, 5f);
        }
        else
        {
            valore = 1f;
        }

        yield return new WaitForSeconds(valore);
        anim.SetTrigger("attacco2");
        attacca2 = false;

        yield return new WaitForSeconds(valore * 2);

        corri = true;
        attaccando = false;

    }



    /// <summary>
    /// The projectile goes out once in the enemy's life. Later calls only set corri to false,
    /// because uno is already false.
    /// </summary>
    void lanciaattacco1()
    {

        corri = false;

        if(uno == true)
        {
            anim.SetTrigger("attacco1");

            lancia.GetComponent<SpriteRenderer>().enabled = false;
            spada.SetActive(true);

            int a;

            if (!net)
            {
                // Horizontal launch speed is 15 to 36, since the int upper bound is left out; the
                // vertical speed is always 20.
                a = Random.Range(15, 37);

            }
            else
            {
                a = 25;
            }

            AudioController.Play("Lancia");

            // The sign follows destra, so the projectile flies the way the enemy walks.
            if (destra)
            {
                Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;

                bulletInstance.velocity = new Vector2(-a, 20f);
            }
            else
            {
                Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;

                bulletInstance.velocity = new Vector2(a, 20f);
            }

            uno = false;

        }



    }

    void morte1()
    {

    
            if (!morto) { morto = true; StartCoroutine("attivamorto"); }

    }


    /// <summary>
    /// Each contact with a DynamicParticle-tagged body costs 1 energy, whatever net is set to.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "DynamicParticle")
        {
            energia = energia - 1;
        }
    }

    /// <summary>
    /// Spawns the explosion prefab after a short wait, turned by a random angle around z.
    /// </summary>
    IEnumerator OnExplode()
    {
        yield return new WaitForSeconds(0.02f);
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);

    }

    /// <summary>
    /// Applies knockback, sound and damage according to the collider's name or tag. The checks are
    /// separate ifs, so a collider named and tagged palla while destra matches two cases and
    /// applies force and damage twice. The net branch below repeats the same cases with fixed
    /// forces.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (!net)
        {
            if (col.tag == "colterra")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
                if (destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));
                }

                if (!destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));
                }
                AudioController.Play("Knock");
                energia = energia - 5;
            }

            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 300));

                // The cry is picked before the damage, so it plays only while energy is still
                // positive. Random.Range(0, 3) gives 0 to 2, and a 2 plays no cry.
                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    if (val == 1)
                    {
                        AudioController.Play("aaahh2");
                    }
                }


                AudioController.Play("Knock");
                // Each kick costs inizio.potenzascarpe energy.
                energia = energia - inizio.potenzascarpe;
            }

            if (col.name == "gambadx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 300));

                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    if (val == 1)
                    {
                        AudioController.Play("aaahh2");
                    }
                }

                AudioController.Play("Knock");
                energia = energia - inizio.potenzascarpe;
            }

            // Without destra the ball pushes the enemy left and plays Knock with no yell. The
            // destra case below yells and plays no Knock.
            if (col.name == "palla" && !destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(500, 800));


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            if (col.name == "palla" && destra)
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

                    if (val == 1)
                    {
                        AudioController.Play("yell_02");
                    }

                    if (val == 2)
                    {
                        AudioController.Play("yell_03");
                    }
                }
                
                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "palla" && destra)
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

                    if (val == 1)
                    {
                        AudioController.Play("yell_02");
                    }

                    if (val == 2)
                    {
                        AudioController.Play("yell_03");
                    }
                }

                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "roccia" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));

                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            // Subtracting 100000 puts any energy below that amount at zero or less, so the next
            // Update starts the death.
            if (col.name == "confine")
            {
                energia = energia - 100000;
            }

        }
        else
        {
           // Same cases as above with each random range replaced by one number: 100 up and 150
           // sideways for the ground, 150 for kicks, 600 for ball and rock.
           if (col.tag == "colterra")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
                if (destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * 150);
                }

                if (!destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150);
                }
                AudioController.Play("Knock");
                energia = energia - 5;
            }

            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 150);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 150);

                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    if (val == 1)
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
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 150);

                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("aaahh");
                    }
                    if (val == 1)
                    {
                        AudioController.Play("aaahh2");
                    }
                }

                AudioController.Play("Knock");
                energia = energia - inizio.potenzascarpe;
            }

            if (col.name == "palla" && !destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 600);
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 600);


                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            if (col.name == "palla" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 600);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 600);

                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("yell_01");
                    }

                    if (val == 1)
                    {
                        AudioController.Play("yell_02");
                    }

                    if (val == 2)
                    {
                        AudioController.Play("yell_03");
                    }
                }

                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "palla" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 600);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 600);


                if (energia >= 1)
                {
                    int val = Random.Range(0, 3);

                    if (val == 0)
                    {
                        AudioController.Play("yell_01");
                    }

                    if (val == 1)
                    {
                        AudioController.Play("yell_02");
                    }

                    if (val == 2)
                    {
                        AudioController.Play("yell_03");
                    }
                }

                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "roccia" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 600);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 600);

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
    /// Leaving a Player-tagged trigger lets the enemy run again, even during an attack. This only
    /// happens outside net mode.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (!net)
        {
            if (col.tag == "Player")
            {
                corri = true;
            }
        }
    }

    /// <summary>
    /// The short delay puts spawning off to a later frame. Kill count and money are added before
    /// Destroy.
    /// </summary>
    IEnumerator attivamorto()
    {
        yield return new WaitForSeconds(0.02f);

        Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        AudioController.Play("spiaccicato");
        // The remains spawn one unit below the coin prefab's spot.
        Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;


        // The prefab reference is overwritten with the spawned instance.
        if (sangue)
        {
            sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        }
        inizio.morti++;
        inizio.soldi += soldiuccisione;
        Destroy(gameObject);
    }
}
