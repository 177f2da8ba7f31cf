/*
 * An enemy soldier that loses energia through collisions and trigger hits, and plays a death
 * sequence once energia drops to zero or the game is won. Start fires the attack animation, shows
 * the spear and begins the salta loop, which reschedules itself every two seconds. Outside code
 * sets attacca1 or attacca2; Update then starts attacco1 or attaccodue through attaccaora or
 * attaccaora2, and attaccando keeps only one attack coroutine running at a time. Death runs
 * attivamorto once, which spawns reward, corpse and blood objects, updates the kill and money
 * totals in inizio and destroys the iceberg object.
 */
using UnityEngine;
using System.Collections;
public class soldatoiceberg : MonoBehaviour
{
    public GameObject iceberg;
    public GameObject gsoldimorte;
    public GameObject cavalieremorto;
    public GameObject sangue;
    Vector3 healthScale;
    public SpriteRenderer healthBar;
    public Rigidbody2D rocket;
    Animator anim;
    public bool corri;
    public GameObject explosion;
    public bool attacca1;
    public bool attacca2;
    public GameObject lancia;
    public GameObject spada;
    bool lancialanciata;
    bool nudist;
    public bool destra;
    public int soldiuccisione=50;
    public float velocita = 0.9f;
    public int energia = 100;
    public float speed = 20;
    private bool uno = true;
    private bool morto;
    private bool attaccando;
    // Use this for initialization
    void Awake()
    {
		// With the default 0.9 the speed is a random float from 0.04 to 0.9; the inspector value
		// only sets the ceiling.
		velocita = Random.Range(0.04f, velocita);
        corri = true;
        anim = GetComponent<Animator>();
    }
    void Start()
    {
		anim.SetTrigger("attaccoiceberg");
        //lancia
        lancia.SetActive(true);
        attacca1 = false;
        attacca2 = false;
        StartCoroutine("salta");
    }
	void Update()
    {
        // Checked every frame; morte1 guards with morto so attivamorto starts once.
        if (energia <= 0 || gioco.vittoria == true)
			{
            morte1();
        }
        if (gioco.gigantemorto == true)
			{
            // The trigger is set again on every frame while gigantemorto stays true.
            anim.SetTrigger("vittoria"); 
        }
        // While attacca1 stays true no new attacco1 starts until the one under way (attaccando)
        // has ended.
        if (attacca1 == true)
			{
            attaccaora();
        }else if (attacca2 == true)
			{
            attaccaora2();
        } else if (!attaccando)
			{
            // corri returns to true only when no attack flag is set and no attack coroutine is
            // running.
            corri = true;
        }
    }
	IEnumerator salta()
    {
        yield return new WaitForSeconds(2.0f);
        // val runs 1 to 9, so a hop happens about once in nine ticks, with an upward force of 20
        // to 49.
        int val=Random.Range(1,10);
        if (val == 2) { 
        GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(20, 50));
        }
        // Starting a new copy instead of looping keeps the hop check running every two seconds for
        // the life of the object.
        StartCoroutine("salta");
        
    }
    public void attaccaora()
    {
        if (!attaccando) { attaccando = true; StartCoroutine("attacco1"); }
    }
    public void attaccaora2()
    {
        if (!attaccando) { attaccando = true; StartCoroutine("attaccodue"); }
    }
    IEnumerator attacco1()
    {
        float valore = Random.Range(0.3f, 1f);
        // The same random delay sets both phases: with valore 0.5 the throw comes at 0.5 s and
        // attaccando clears at 1.5 s.
        yield return new WaitForSeconds(valore);
        corri = false;
        lanciaattacco1();
        attacca1 = false;
        yield return new WaitForSeconds(valore*2);
        corri = true;
        attaccando = false;
    }
    IEnumerator attaccodue()
    {
        corri = false;
        // The pause is 0.5 to 5 s, then twice that again, so one attaccodue keeps corri false for
        // 1.5 to 15 s in total.
        float valore = Random.Range(0.5f, 5f);
        yield return new WaitForSeconds(valore);
        anim.SetTrigger("attaccoiceberg");
        attacca2 = false;
        yield return new WaitForSeconds(valore * 2);
        corri = true;
        attaccando = false;
    }
    void lanciaattacco1()
    {
        corri = false;
        // uno is cleared after the first throw and nothing here sets it back, so only the first
        // attacco1 throws; later ones just set corri false.
        if (uno == true) {
            anim.SetTrigger("attaccoiceberg");
            lancia.GetComponent<SpriteRenderer>().enabled = false;
            spada.SetActive(true);
            int val = Random.Range(15, 37);
            AudioController.Play("Lancia"); 
            // With destra true the rocket flies toward negative x, otherwise toward positive x, at
            // 15 to 36 units per second across and 20 up.
            if (destra == true){
               Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)))as Rigidbody2D;
               bulletInstance.velocity = new Vector2(-val, 20);
                
                }
                else
                {
                Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
                bulletInstance.velocity = new Vector2(val, 20);
            }
            uno = false; 
        }
    }
   
	void morte1() {
            if (morto == false) { morto = true; StartCoroutine("attivamorto"); }
    }
	void OnCollisionEnter2D(Collision2D other)
    {
        // Each collision with a DynamicParticle costs one point of energia.
        if (other.gameObject.tag == "DynamicParticle")
        {
            energia = energia - 1;
        }
    }
    IEnumerator OnExplode()
			{
        yield return new WaitForSeconds(0.02f);
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, randomRotation);
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		// Wall hits knock the soldier up and back and spawn blood; because sangue is replaced by
		// its clone, each later blood spawn copies the previous clone.
		if (col.tag == "Wall") {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
			if (destra == true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));
			}else if (destra == false) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));
			}
			if (sangue) {
				sangue = Instantiate(sangue, new Vector2 (transform.position.x , transform.position.y -1), Quaternion.Euler(new Vector3(0, 0, 0)))as GameObject;
			}
			AudioController.Play("Knock");
			// Shoe damage comes from the shared inizio.potenzascarpe value, used by every wall,
			// ground, leg and hand hit below.
			energia = energia - inizio.potenzascarpe;
		}
		if (col.tag == "colterra") {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
			if (destra == true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));
			}else if (destra == false) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));
			}
			AudioController.Play("Knock");
			energia = energia - inizio.potenzascarpe;
		}
		if (col.name == "gambasx") {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(200, 600));
			// The scream check reads energia before this hit's damage is subtracted, so a soldier
			// at 1 or more still screams even if this hit kills it.
			if (energia >= 1) {
			int val = Random.Range(0, 3);
			if (val == 0) {
				AudioController.Play("aaahh");
			}
			else if (val == 1) {
				AudioController.Play("aaahh2");
			}
			}
			AudioController.Play("Knock");
			energia = energia - inizio.potenzascarpe;
		}
		if (col.name == "gambadx") {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
			GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(200, 600));
			if (energia >= 1) {
			int val = Random.Range(0, 3);
			if (val == 0) {
				AudioController.Play("aaahh");
			}
			else if (val == 1) {
				AudioController.Play("aaahh2");
			}
			}
			AudioController.Play("Knock");
			energia = energia - inizio.potenzascarpe;
		}
		if (col.name == "palla" && destra == false) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(500, 800));
			AudioController.Play("Knock");
			energia = energia - inizio.potenzacentrale;
		}
		// The checks are independent: a collider named and tagged palla with destra true matches
		// this one and the tag check below, so potenzacentrale is subtracted twice; with energia
		// 100 and potenzacentrale 30 it ends at 40.
		if (col.name == "palla" && destra == true) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
			if (energia >= 1) {
			int numero = Random.Range(0, 3);
			if (numero == 0) {
				AudioController.Play("yell_01");
			}
			else if (numero == 1) {
				AudioController.Play("yell_02");
			}
			else if (numero == 2) {
				AudioController.Play("yell_03");
			}
			}
			energia = energia - inizio.potenzacentrale;
		}
		if (col.tag == "palla" && destra == true) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
			if (energia >= 1) {
			int val = Random.Range(0, 3);
			if (val == 0) {
				AudioController.Play("yell_01");
			}
			else if (val == 1) {
				AudioController.Play("yell_02");
			}
			else if (val == 2) {
				AudioController.Play("yell_03");
			}
			}
			energia = energia - inizio.potenzacentrale;
		}
		if (col.tag == "roccia" && destra == true) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
			AudioController.Play("Knock");
			energia = energia - inizio.potenzacentrale;
		}
		// Such a large subtraction puts energia at or below zero for any value under 100000, so
		// the next Update calls morte1.
		if (col.name == "confine") {
            energia = energia - 100000;
        }

		if (col.name == "manopiegatasx" || col.name == "manopiegatadx") {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(70, 130));
			if (destra == true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(100, 200));
			}else if (destra == false) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(100, 200));
			}
			if (sangue) {
				sangue = Instantiate(sangue, new Vector2 (transform.position.x , transform.position.y -1), Quaternion.Euler(new Vector3(0, 0, 0)))as GameObject;
			}
			AudioController.Play("Knock");
			energia = energia - inizio.potenzascarpe;
		}
	}

	IEnumerator attivamorto() {
            yield return new WaitForSeconds(0.02f);
			Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte,new Vector2 (transform.position.x , transform.position.y ), Quaternion.Euler (new Vector3(0,0,0)))as Rigidbody2D;
			AudioController.Play ("spiaccicato");
			Rigidbody2D bulletInstance = Instantiate((Object)cavalieremorto, new Vector2(transform.position.x, transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
			if (sangue) {
				sangue=Instantiate(sangue,new Vector2 (transform.position.x , transform.position.y -1), Quaternion.Euler (new Vector3(0,0,0)))as GameObject;
			}
			// Counts the kill and pays the reward.
			inizio.morti++;
			inizio.soldi = inizio.soldi + soldiuccisione;
			Destroy (iceberg);
	}
}
