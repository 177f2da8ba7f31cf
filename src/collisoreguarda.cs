using UnityEngine;

public class collisoreguarda : MonoBehaviour {
	public gioco gigante;
	public bool destra;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 /// <summary>
	 /// Turns the giant toward the side of this sensor when an enemy enters.
	 /// </summary>
	 void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag=="Enemy"){
			if(destra){
				gigante.guardadestra();
			} else if(!destra){
				gigante.guardasinistra();
			}
		}
	}
}
