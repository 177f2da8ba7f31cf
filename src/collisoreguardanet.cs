using UnityEngine;

public class collisoreguardanet : MonoBehaviour {

	public bool destra;

	public netgioco gigante;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Any Enemy entering makes the giant turn toward this sensor's side.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {

		if (col.gameObject.tag == ("Enemy")) {

			if (destra) {
				gigante.guardadestra ();
			} else
				if (!destra) {
				gigante.guardasinistra ();
			}

		}

	}

}
