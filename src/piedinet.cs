using UnityEngine;

public class piedinet : MonoBehaviour {
	Animator anim;
	public netgioco gigante;
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Only objects tagged "nemici" unlock the giant's foot.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "nemici") {
		gigante.sbloccapiedi ();
		}
	}
}
