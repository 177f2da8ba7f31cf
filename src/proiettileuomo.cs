/*
 * An enemy that walks sideways until its public attacca flag is set, then throws rocket bodies on
 * a timer. While attacca is true, Update calls lancia every frame, and each call starts a fresh
 * OnExplode. The uno flag lets only the first of those waiting coroutines fire, and ricarica
 * re-arms it after 23 s.
 */
using UnityEngine;
using System.Collections;
public class proiettileuomo : MonoBehaviour {
    public Rigidbody2D rocket;
    public bool destra;
    Animator anim;
    public GameObject colliderdrago;
    public bool attacca;
    public int energia = 300;
    float velocita = 0.12f;
    // Use this for initialization
    
    void Awake () {
        attacca = false;
        // Replaces the 0.12 field initializer, so walking speed is 0.03 units per 60 fps frame.
        velocita = 0.03f;
        anim = GetComponent<Animator>();
        colliderdrago.SetActive(true);
    }
    
    void Start () {
    
            }
    
    bool uno = true;
    // Update is called once per frame
    void Update () {
        if (attacca == false) {
        if (destra == true) {
            anim.SetTrigger ("cammina");
            transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
        }else if(destra==false){
            anim.SetTrigger ("cammina");
        transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);
        }
        } else {
            lancia ();
        }
        if (energia <= 0 || gioco.vittoria == true) {
            morte();

        }
        if (gioco.gigantemorto == true) {
            anim.SetTrigger ("cammina");
        }

    }
	void morte() {
        
	}
	public void lancia() {
        StartCoroutine("OnExplode");
        
    }
    IEnumerator OnExplode() {
        yield return new WaitForSeconds(3.0f);
        if (uno == true) {
            // val is 15 to 36, so each rocket leaves with x speed -15 to -36 and y speed 20,
            // whatever destra is.
            int val = Random.Range (15, 37);
            Rigidbody2D bulletInstance = Instantiate (rocket, transform.position, Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
            bulletInstance.velocity = new Vector2 (-val, 20);
            uno = false;
            StartCoroutine ("ricarica");
        }
    }
    IEnumerator ricarica() {
        yield return new WaitForSeconds(23.0f);
        uno = true;
    }
}
