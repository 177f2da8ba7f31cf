/*
 * Drives a second enemy variant with the same walking, hop, damage and death flow as enemy, but
 * with a single animation-only attack. Its defaults are 300 energy, a speed between 0.09 and 0.16,
 * and a reward of 30. Update moves it while corri is true. While attacca1 is true, Update calls
 * lanciaattacco1 directly on each frame, which stops the enemy and sets the attacca3 trigger;
 * otherwise Update sets corri to true. Trigger hits subtract energy, and once energia reaches zero
 * morte1, guarded by uno, starts attivamorto, which pays out, counts the kill and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

public class enemy2 : MonoBehaviour
{
    /// <summary>
    /// When true, speed, hop roll, attack delay and knockback forces take fixed values. The hop
    /// roll is fixed at 1, so salta never pushes.
    /// </summary>
    public bool net = false;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;

    public int soldiuccisione = 30;
    private Vector3 healthScale;
    public SpriteRenderer healthBar;

    /// <summary>
    /// Upper bound for the random speed from Awake, counted per 60 fps frame; 0.16 moves about 9.6
    /// units per second.
    /// </summary>
    public float velocita = 0.16f;
    public Rigidbody2D rocket;


    /// <summary>
    /// Starts at 300, and death begins once it is zero or below.
    /// </summary>
    public int energia = 300;

    private Animator anim;
    /// <summary>
    /// Update sets this true on every frame attacca1 is false, so the enemy stands still only while
    /// attacca1 stays set.
    /// </summary>
    public bool corri;

    public GameObject explosion;
    /// <summary>
    /// Set from outside. As long as it stays true, Update stops the enemy and sets the attacca3
    /// trigger on every frame.
    /// </summary>
    public bool attacca1;

    public GameObject colliderdrago;

    public float speed = 20f;
    /// <summary>
    /// Death guard only: morte1 sets it false before starting attivamorto, so the death sequence
    /// runs once.
    /// </summary>
    private bool uno = true;
    
    private bool nudist;

    public bool destra;

    /// <summary>
    /// With the default 0.16 the speed becomes a random float between 0.09 and 0.16. net fixes it
    /// at 0.23, which is above that default bound.
    /// </summary>
    private void Awake()
    {
        if (!net)
        {
            velocita = Random.Range(0.09f, velocita);
        }
        else
        {
            velocita = 0.23f;
        }

        corri = true;
        anim = GetComponent<Animator>();
        colliderdrago.SetActive(true);
    }

    /// <summary>
    /// Clears any attack request from the Inspector before the first Update, then starts the hop
    /// loop.
    /// </summary>
    void Start()
    {
        attacca1 = false;

        StartCoroutine("salta");
    }



    
    // Update is called once per frame
    void Update ()
    {

        // Moves velocita per 60 fps frame, scaled by Time.deltaTime. When destra is true it moves
        // toward negative x, matching the enemy class.
        if (corri)
        {
            if (destra)
            {
                transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
            }
            else if (!destra)
            {
                transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
            }

        }
     
        // This stays true on every frame until Destroy takes effect; morte1 guards with uno so
        // attivamorto starts once.
        if (energia <= 0 || gioco.vittoria)
        {
            morte1();
        }

        // No coroutine or lock is used here; lanciaattacco1 runs on each frame the flag is set.
        if (attacca1)
        {
            lanciaattacco1();
        }

        else
        {
            // This runs on every frame without an attack, so whatever cleared corri earlier is
            // undone one frame after attacca1 goes false.
            corri = true;
        }

        if (gioco.gigantemorto)
        {
            anim.SetTrigger("vittoria");
        }
    }

    /// <summary>
    /// Every 2 seconds it rolls 1 to 5 (the int upper bound is left out) and pushes the enemy up by
    /// 20 to 49 on a 2, about one time in five. It starts a new copy of itself each time.
    /// </summary>
    IEnumerator salta ()
    {
        yield return new WaitForSeconds(2);

        int val;

        if (!net)
        {
            val = Random.Range(1, 6);
        }
        else
        {
            val = 1;
        }

        if (val == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(20, 50));

        }

        StartCoroutine("salta");

    }




    

    /// <summary>
    /// Waits 0.5 to 5 s (1 s with net), stops, runs lanciaattacco1, clears attacca1, and turns
    /// running back on after twice the delay. Unlike enemy, it uses no attaccando lock.
    /// </summary>
    IEnumerator attacco1()
    {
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

        corri = false;

        lanciaattacco1();

        attacca1 = false;

        yield return new WaitForSeconds(valore * 2);

        corri = true;


    }

    



    /// <summary>
    /// Only stops the enemy and sets the attacca3 trigger. With no projectile and no once-only
    /// guard, it does the same on every call.
    /// </summary>
    void lanciaattacco1()
    {

        corri = false;


            anim.SetTrigger("attacca3");
    }

    void morte1()
    {

    
            if (uno) { uno = false; StartCoroutine("attivamorto"); }

    }

    /// <summary>
    /// Same hit cases as enemy, but the ground pushes harder sideways (320 to 589, or 400 with net)
    /// and plays no Knock. The matches are separate ifs, so a collider named and tagged palla while
    /// destra is handled twice.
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
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(320, 590));
                }

                if (!destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(320, 590));
                }

                energia = energia - 5;
            }

            if (col.name == "gambasx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));

                // The cry is picked before the damage, so it plays only while energy is positive;
                // a roll of 2 plays nothing.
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
                // Each kick costs inizio.potenzascarpe energy, the same as in enemy.
                energia = energia - inizio.potenzascarpe;
            }

            if (col.name == "gambadx")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));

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

            // Here the ball from the left side also yells, unlike in enemy, and neither name-based
            // ball case plays Knock.
            if (col.name == "palla" && !destra)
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

            // The tag-based ball hit plays Knock with no yell, the reverse of enemy.
            if (col.tag == "palla" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));

                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "roccia" && destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));

                
                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            // Subtracting 100000 drops any ordinary energy to zero or less, so the next Update
            // starts the death.
            if (col.name == "confine")
            {
                energia = energia - 100000;
            }

        }
        else
        {

           // Same cases as above with fixed forces: 100 up and 400 sideways for the ground, 150
           // for kicks, 400 up and 550 sideways for ball and rock.
           if (col.tag == "colterra")
            {
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 100);
                if (destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * 400);
                }

                if (!destra)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * 400);
                }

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
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 550);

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

            if (col.name == "palla" && destra)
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
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 400);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 550);

                AudioController.Play("Knock");
                energia = energia - inizio.potenzacentrale;
            }

            if (col.tag == "roccia" && destra)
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
    /// Outside net mode, leaving a Player-tagged trigger turns running back on. Update also does
    /// this on any frame without an attack.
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
    /// Spawns the explosion prefab after a short wait, turned by a random angle around z.
    /// </summary>
    IEnumerator OnExplode()
    {
        yield return new WaitForSeconds(0.02f);
        Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);

    }
    
    /// <summary>
    /// Same death sequence as enemy. It pays 30 money by default.
    /// </summary>
    IEnumerator attivamorto()
    {
        yield return new WaitForSeconds(0.02f);

        // Coins spawn at the enemy's position; remains and blood spawn one unit lower.
        Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        AudioController.Play("spiaccicato");
        Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;

        if (sangue)
        {
            sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        }
        inizio.morti++;
        inizio.soldi += soldiuccisione;
        Destroy(gameObject);
    }
}
