using UnityEngine;

public class tornamenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void torna(){
		// Loads by name, so "inizio" must be in the build's scene list.
		Application.LoadLevel ("inizio");
	}
}
