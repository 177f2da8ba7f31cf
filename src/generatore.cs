/*
 * Spawns enemies at its own position, one at Start and then one after each wait that tempo picks
 * from timeLeft, the seconds counted up in Update.
 */
using UnityEngine;
using System.Collections;

public class generatore : MonoBehaviour {
	public Rigidbody2D cava1;
	public Rigidbody2D cava2;
	
	float timeLeft;
	public GameObject destra;
	public GameObject sinistra;
	// Use this for initialization
	void Start () {
		
		StartCoroutine("tempo");
		genera();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	timeLeft += Time.deltaTime;
	
	}
	
	IEnumerator tempo () {
	
	// timeLeft is read before the wait; values in no band, such as 10.5 or anything above 80, only
	// wait a frame, so spawning stops after 80 s.
	if(timeLeft <= 10){
			yield return new WaitForSeconds (4);
			genera();
		} else if (timeLeft >= 11f && timeLeft <= 20f) {
			yield return new WaitForSeconds (6);
			genera();
		} else if (timeLeft >= 21f && timeLeft <= 30f) {
			yield return new WaitForSeconds (4);
			genera();
		} else if (timeLeft >= 31f && timeLeft <= 50f) {
			yield return new WaitForSeconds (4);
			genera();
		} else if (timeLeft >= 51f && timeLeft <= 80f) {
			yield return new WaitForSeconds (4);
			genera();
		} else {
			yield return null;
		}
		
				StartCoroutine("tempo");
					
	}
	
	void genera () {
		
		// Range(1, 100) gives 1 to 99: 80 values pick cava1, 19 pick cava2.
		int random = Random.Range (1, 100);
		if(random <= 80){
			cavaliere1();
		}
		
		if(random >= 81){
			cavaliere2();
		}
	}
	
	void cavaliere1 () {
		
		
				Rigidbody2D nemico = Instantiate(cava1, transform.position, Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
				
		
	}
	
	void cavaliere2 () {
		
		
				Rigidbody2D nemico = Instantiate (cava2, transform.position, Quaternion.Euler (new Vector3 (0, 0, 0))) as Rigidbody2D;
				
		
	}
}
