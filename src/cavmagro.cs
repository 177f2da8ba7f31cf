/*
 * Drives one enemy soldier: Update walks it horizontally while corri is set, plays the attack
 * animation while attacca1 is set, and kills it once energia reaches zero or gioco.vittoria is
 * raised. Other trigger scripts set attacca1 and corri from outside, and Update sets corri back to
 * true on any frame attacca1 is false. OnTriggerEnter2D knocks the body away with Rigidbody2D
 * forces and subtracts damage taken from inizio. When net is set, the random speeds, jumps and
 * knock-backs become fixed values. Death runs attivamorto once, which spawns corpse and blood
 * objects, credits inizio, then destroys the soldier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cavmagro : MonoBehaviour
{
    
    /// <summary>
    /// Gates walking in Update; lanciaattacco1 and outside trigger scripts clear it, and Update
    /// sets it again whenever attacca1 is false.
    /// </summary>
    [HideInInspector]public bool corri;
    /// <summary>
    /// While true, Update calls lanciaattacco1 every frame, so the attack trigger is set again on
    /// each frame until something clears this flag.
    /// </summary>
    [HideInInspector]public bool attacca1;
    /// <summary>
    /// When true the soldier walks toward smaller x and most hits push it toward +x; when false
    /// both are reversed.
    /// </summary>
    [HideInInspector]public bool destra;
    private bool nudist;
    /// <summary>
    /// Coins added to inizio.soldi when attivamorto runs.
    /// </summary>
    public int soldiuccisione = 10;
    /// <summary>
    /// Units per 60 fps frame; Update scales it by Time.deltaTime. Awake overwrites this value.
    /// </summary>
    private float velocita = 0.17f;
    /// <summary>
    /// Hit points; each hit subtracts from it and it can go below zero, and any value at or below
    /// zero starts death on the next Update.
    /// </summary>
    public int energia = 300;
    public float speed = 20f;
    public GameObject explosion;
    /// <summary>
    /// Cleared by morte1 and never set true again.
    /// </summary>
    bool uno = true;
    public GameObject colliderdrago;


    /// <summary>
    /// When true, speed, jump chance and knock-back forces use fixed values in place of
    /// Random.Range, so every soldier behaves the same.
    /// </summary>
    public bool net;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;
    private Vector3 healthScale;
    public SpriteRenderer healthBar;


    public Rigidbody2D rocket;
    Animator anim;
    // Use this for initialization

    void Awake()
    {
        if (!net){
        // Random.Range with floats includes both ends, so each soldier walks between 0.13 and 0.21
        // per 60 fps frame.
        velocita = Random.Range(0.13f, 0.21f);
       } else {
           // Fixed net speed: 0.2 × 60 = 12 units per second, against 7.8 to 12.6 for random
           // soldiers.
           velocita=0.2f;
       }
        corri = true;
        anim = GetComponent<Animator>();
        // colliderdrago must be assigned in the Inspector, because Awake uses it with no null
        // check.
        colliderdrago.SetActive(true);
    }
    void Start()
    {
        attacca1 = false;
        // salta starts a new copy of itself, so this one call keeps a jump check running every 2 s
        // for the life of the object.
        StartCoroutine("salta");
    }

    // Update is called once per frame
    void Update()
    {
        if (destra)
        {
            if (corri)
            {
                // Scaling by 60 × deltaTime keeps the speed frame-rate independent: with velocita
                // 0.17, a 30 fps frame (deltaTime 1/30) moves 0.34 units and a 60 fps frame moves
                // 0.17, both 10.2 units per second.
                transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
            }
        } else if (!destra) {
            if (corri)
            {
                transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
            }
        }
        // This check runs every frame until the object is destroyed; morte1 guards with uno so
        // attivamorto starts once.
        if (energia <= 0 || gioco.vittoria)
        {

            morte1();
        }
        // Any script that clears corri without also clearing attacca1 sees corri set back to true
        // on the next Update.
        if (attacca1)
        {
            lanciaattacco1();
        }
        else
        {
            corri = true;
        }
        // Sets the vittoria trigger on every frame while gioco.gigantemorto is true, not just
        // once.
        if(gioco.gigantemorto){
            anim.SetTrigger("vittoria");
        }
        
    }
    IEnumerator salta()
    {
        yield return new WaitForSeconds(2f);
        int val;
    // Integer Random.Range leaves out the upper bound, so val is 1 to 5 and a jump happens with a
    // chance of 1 in 5 every 2 s; in net mode val is 3, so this never jumps.
    if (!net){val = Random.Range(1, 6);} else{val=3;};
        if (val == 2)
        {
            // Upward force from 30 to 69, because the integer range leaves out 70.
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(30, 70));
        }
        // Starts a fresh copy in place of a loop; the chain ends when the object is destroyed.
        StartCoroutine("salta");
    }
    IEnumerator attacco1()
    {
        float valore;
    if (!net){valore = Random.Range(0.5f, 5f);} else{valore=1f;};
        yield return new WaitForSeconds(valore);
        corri = false;
        lanciaattacco1();
        attacca1 = false;
        yield return new WaitForSeconds(valore *2);
        corri = true;

    }
    /// <summary>
    /// Stops walking and fires the attacca3 trigger; Update calls this on every frame that attacca1
    /// is true.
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
    /// The checks below are separate ifs, so one collider can match more than one of them, and each
    /// match applies its own force and damage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        // The else branch repeats the same cases with fixed forces in place of Random.Range.
        if(net==false){
        if (col.tag == "colterra")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(70, 130));
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(320, 590));
            }
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * Random.Range(320, 590));
            }
            // Landing on colterra costs 5 energy; from the default 300, landings alone would take
            // 60 hits to kill.
            energia = energia - 5;

        }
        if (col.name == "gambasx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(100, 200));
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(200, 500));
            // The scream is chosen only if the soldier had energy left before this hit; n is 0, 1
            // or 2, and 2 plays no scream, so about two thirds of leg hits scream.
            if (energia >= 1)
            {

                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("aaahh");
                }
                else if (n == 1)
                {
                    AudioController.Play("aaahh2");
                }
            }
            AudioController.Play("Knock");
            // Damage comes from the static inizio.potenzascarpe, so one change there alters every
            // soldier.
            energia = energia - inizio.potenzascarpe;
        }
        if (col.name == "gambadx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(100, 200));
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * Random.Range(200, 500));
            if (energia >= 1)
            {
                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("aaahh");
                }
                else if (n == 1)
                {
                    AudioController.Play("aaahh2");
                }
            }
            AudioController.Play("Knock");
            energia = energia - inizio.potenzascarpe;
        }
        // The palla name checks push the soldier opposite to the way it walks: left when destra is
        // false, right when it is true.
        if (col.name == "palla" && !destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(300, 1100));
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * Random.Range(500, 800));
            if (energia >= 1)
            {

                // n of 0, 1 or 2 picks exactly one of the three yells.
                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("yell_01");
                }
                if (n == 1)
                {
                    AudioController.Play("yell_02");
                }
                else if (n == 2)
                {
                    AudioController.Play("yell_03");
                }
            }
            energia = energia - inizio.potenzacentrale;
        }
        if (col.name == "palla" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(300, 1100));
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(500, 800));
            if (energia >= 1)
            {
                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("yell_01");
                }
                if (n == 1)
                {
                    AudioController.Play("yell_02");
                }
                else if (n == 2)
                {
                    AudioController.Play("yell_03");
                }
            }
            energia = energia - inizio.potenzacentrale;
        }
        // The palla and roccia tag checks apply only when destra is true, and only the Knock sound
        // plays.
        if (col.tag == "palla" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(300, 1100));
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(500, 800));
            AudioController.Play("Knock");
            energia = energia - inizio.potenzacentrale;
        }
        if (col.tag == "roccia" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(300, 1100));
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(500, 800));
            AudioController.Play("Knock");
            energia = energia - inizio.potenzacentrale;
        }
        if(col.name=="confine"){
            // Subtracting 100000 puts energia at or below zero from any value up to 100000, so the
            // next Update starts death.
            energia = energia -100000;
        }}else{
           
            if (col.tag == "colterra")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 100);
            if (destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right *400);
            }
            if (!destra)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.left * 400);
            }
            energia = energia - 5;

        }
        if (col.name == "gambasx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 250);
            if (energia >= 1)
            {

                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("aaahh");
                }
                else if (n == 1)
                {
                    AudioController.Play("aaahh2");
                }
            }
            AudioController.Play("Knock");
            energia = energia - inizio.potenzascarpe;
        }
        if (col.name == "gambadx")
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * 250);
            if (energia >= 1)
            {
                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("aaahh");
                }
                else if (n == 1)
                {
                    AudioController.Play("aaahh2");
                }
            }
            AudioController.Play("Knock");
            energia = energia - inizio.potenzascarpe;
        }
        if (col.name == "palla" && !destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * 550);
            if (energia >= 1)
            {

                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("yell_01");
                }
                if (n == 1)
                {
                    AudioController.Play("yell_02");
                }
                else if (n == 2)
                {
                    AudioController.Play("yell_03");
                }
            }
            energia = energia - inizio.potenzacentrale;
        }
        if (col.name == "palla" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
            if (energia >= 1)
            {
                int n = Random.Range(0, 3);
                if (n == 0)
                {
                    AudioController.Play("yell_01");
                }
                if (n == 1)
                {
                    AudioController.Play("yell_02");
                }
                else if (n == 2)
                {
                    AudioController.Play("yell_03");
                }
            }
            energia = energia - inizio.potenzacentrale;
        }
        if (col.tag == "palla" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
            AudioController.Play("Knock");
            energia = energia - inizio.potenzacentrale;
        }
        if (col.tag == "roccia" && destra)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 400);
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 550);
            AudioController.Play("Knock");
            energia = energia - inizio.potenzacentrale;
        }
        if(col.name=="confine"){
            energia = energia -100000;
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
    /// After 0.02 s this plays the splat sound and spawns gsoldimorte at the soldier and
    /// cavalieremorto one unit lower. It spawns sangue one unit lower too, if sangue is set, then
    /// adds one death and soldiuccisione coins to inizio. Destroying the object also ends the salta
    /// chain.
    /// </summary>
    IEnumerator attivamorto()
    {
        yield return new WaitForSeconds(0.02f);
        AudioController.Play("spiaccicato");
        Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        // After the spawn sangue holds the new clone.
        if(sangue){
        sangue = Instantiate(sangue, new Vector2(transform.position.x, transform.position.y-1), Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
        }
        inizio.morti=inizio.morti+1;
        inizio.soldi = inizio.soldi + soldiuccisione;


        Destroy(gameObject);
    }
}
