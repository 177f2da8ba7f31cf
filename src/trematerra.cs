/*
 * Shakes and spawns explosion effects when certain named colliders enter its trigger, and plays a
 * sound for one other named collider.
 */
using UnityEngine;

public class trematerra : MonoBehaviour {

	public GameObject explosionpiccola;
	public GameObject explosiongrande;
	public GameObject puntoesplosione;
	public GameObject puntoesplosione2;



	private Animator anim;

	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Lets other scripts start the shake without a collision.
	/// </summary>
	public void trema(){
		anim.SetTrigger("trema");
	}
	void OnTriggerEnter2D(Collider2D col){
		// One random z rotation is drawn per contact and used by whichever spawn follows.
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		// COLSUPERSALTO gets the large effect, while gambadx and gambasx get the small one at two
		// different points.
		if(col.name=="COLSUPERSALTO"){
			anim.SetTrigger("trema");
			Instantiate (explosiongrande, puntoesplosione.transform.position, randomRotation);
		}
		if(col.name=="gambadx"){
			anim.SetTrigger("trema");
			Instantiate (explosionpiccola, puntoesplosione.transform.position, randomRotation);
		}
		if(col.name=="gambasx"){
			anim.SetTrigger("trema");
			Instantiate (explosionpiccola, puntoesplosione2.transform.position, randomRotation);
		}
		// pietra only plays a sound, with no shake or spawn.
		if(col.name=="pietra"){
			AudioController.Play("boomboom");
		}
	}




}
