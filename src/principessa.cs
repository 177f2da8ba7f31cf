/*
 * A walking figure that moves sideways every frame until a trigger hit from a leg, ball, rock or
 * boundary collider knocks it with random forces and sounds, then removes it. Every hit path ends
 * in the attivamorto coroutine. That coroutine stops the character's own sound, spawns a gcuore
 * object and a blood clone, sets the shared gioco.energia to inizio.energiagigante and destroys
 * this object. The morto flag makes that death sequence run once per instance.
 */
using UnityEngine;
using System.Collections;
public class principessa : MonoBehaviour {
    public bool destra;
    public GameObject sangue;
    public GameObject gcuore;
    bool morto;
    
    void Start () {
		// The clip started here is stopped by name in attivamorto, so the two names must match.
		AudioController.Play ("principessa");
    }
    
    // Update is called once per frame
   void Update () {
        // Movement is 0.13 units per 60 fps frame, scaled by Time.deltaTime; destra true
        // means moving toward negative x.
        if (destra == true) {

            transform.position = new Vector2(transform.position.x - 0.13f * 60 * Time.deltaTime, transform.position.y);
        }else if(destra==false){
        transform.position = new Vector2(transform.position.x + 0.13f * 60 * Time.deltaTime, transform.position.y);
        }
        }

            void OnTriggerEnter2D(Collider2D col)
            {
        // Several of these checks can match the same collider (a "palla" by name and by tag), so
        // attivamorto may be started more than once for one hit; morto lets only the first run.
        if (col.name == "gambasx") {
            // A left-leg hit throws the body up by 100 to 199 and to the right by 200 to 599 force
            // units, and always ends in death.
            GetComponent<Rigidbody2D> ().AddForce (Vector3.up * Random.Range (100, 200));
            GetComponent<Rigidbody2D> ().AddForce (Vector3.right * Random.Range (200, 600));
            // Random.Range with ints excludes the upper bound, so val is 0, 1 or 2; on 2 no
            // scream plays, only the knock.
            int val = Random.Range (0, 3);
            if (val == 0) {
                AudioController.Play ("aaahh");
            } else if (val == 1) {
                AudioController.Play ("aaahh2");
            }
            AudioController.Play ("Knock");
            StartCoroutine ("attivamorto");
		}
		if (col.name == "gambadx") {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(100, 200));
			GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(200, 600));
			int val = Random.Range(0, 3);
			if (val == 0) {
				AudioController.Play("aaahh");
			}
			else if (val == 1) {
				AudioController.Play("aaahh2");
			}
			AudioController.Play("Knock");
            StartCoroutine("attivamorto");
		}
		// With destra false a ball hit pushes left here; the next check also matches the same
		// collider but adds no force of its own in that case.
		if (col.name == "palla" && destra == false) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.left * Random.Range(500, 800));
			AudioController.Play("Knock");
            StartCoroutine("attivamorto");
        }
		// With destra true only this branch adds force, pushing right and playing one of three
		// yells, since numero covers 0, 1 and 2.
		if (col.name == "palla") {
			if (destra) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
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
            StartCoroutine("attivamorto");
        }

		if (col.tag == "palla") {
			if (destra == true) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
				GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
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
            StartCoroutine("attivamorto");
        }
		// Rocks count only when destra is true; with destra false a rock has no effect here.
		if (col.tag == "roccia" && destra == true) {
			GetComponent<Rigidbody2D>().AddForce(Vector3.up * Random.Range(300, 1100));
			GetComponent<Rigidbody2D>().AddForce(Vector3.right * Random.Range(500, 800));
			AudioController.Play("Knock");
            StartCoroutine("attivamorto");
        }
		// The boundary kills without any force or sound before attivamorto.
		if (col.name == "confine") {
            StartCoroutine("attivamorto");
        }
    
    }
	IEnumerator attivamorto() {
        if (morto) yield break;
        // Set before the wait, so a second attivamorto started during the 0.02 s still finds morto
        // true and stops.
        morto = true;
        AudioController.Stop("principessa");
		yield return new WaitForSeconds (0.02f);
        Rigidbody2D soldimorte= Instantiate((Object)gcuore,new Vector2 (transform.position.x , transform.position.y ), Quaternion.Euler (new Vector3(0,0,0)))as Rigidbody2D;
		AudioController.Play ("spiaccicato");
		// Overwrites the sangue field with the clone.
		sangue=Instantiate(sangue,new Vector2 (transform.position.x , transform.position.y -1), Quaternion.Euler (new Vector3(0,0,0)))as GameObject;
		// Writes shared static game state, not a field of this object.
		gioco.energia = inizio.energiagigante;
		Destroy (gameObject); 
	}
}
