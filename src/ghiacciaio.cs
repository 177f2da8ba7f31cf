/*
 * Spawns explosions at punto on colterra contacts, and OnExplode repeats them while rocciato
 * holds.
 */
using UnityEngine;
using System.Collections;

public class ghiacciaio : MonoBehaviour {
	
	public GameObject punto;
	public GameObject explosion;
	private bool rocciato;
	
	
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator OnExplode () {
		// The restarted call checks rocciato before this one clears it, so one call gives two
		// explosions 0.1 s apart.
		if(rocciato == true){
			
			
			yield return new WaitForSeconds (0.1f);
			Quaternion randomRotation = Quaternion.Euler (0f, 0f, Random.Range (0f, 360f));
			
			Instantiate(explosion, new Vector2 (punto.transform.position.x, punto.transform.position.y), randomRotation);
			StartCoroutine("OnExplode");
			}
			
			rocciato = false;
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "colterra") {
			rocciato = true;
			
			// Values 3 to 9 spawn, seven times in ten.
			int puoexpl = Random.Range (0, 10);
					
			if(puoexpl > 2){
								Quaternion randomRotation = Quaternion.Euler (0f, 0f, Random.Range (0f, 360f));
			
			Instantiate(explosion, new Vector2 (punto.transform.position.x, punto.transform.position.y), randomRotation);
			
								}
		}
	}
}
