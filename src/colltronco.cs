/*
 * Any collider entering this trigger spawns explosionpiccola 4.5 units to the left when destra is
 * set, or to the right otherwise.
 */
using UnityEngine;

public class colltronco : MonoBehaviour {
public	GameObject explosionpiccola;
public bool destra;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 /// <summary>
	 /// No tag or name check, so every entering collider spawns one explosion.
	 /// </summary>
	 void OnTriggerEnter2D(Collider2D col) {
        if(destra){
        Instantiate (explosionpiccola, new Vector2(transform.position.x-4.5f, transform.position.y), Quaternion.identity);
       } else {
           Instantiate (explosionpiccola, new Vector2(transform.position.x+4.5f, transform.position.y), Quaternion.identity);
       }
    }
}
