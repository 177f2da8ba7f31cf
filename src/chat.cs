using UnityEngine;

public class chat : MonoBehaviour {
	public GameObject finestrachat;

	void Awake () {
		// Set in Awake so the flag is ready before any Start runs.
		negozio.gioconet = true;
	}
	// Use this for initialization
	void Start () {
		finestrachat.SetActive (false);

	}

	// Update is called once per frame
	void Update () {

		
	}

	/// <summary>
	/// Flips the window's visibility. aprifinestra2 only ever opens it.
	/// </summary>
	public void aprifinestra(){
		if(finestrachat.activeSelf) {
			finestrachat.SetActive (false);

		}
		else
			finestrachat.SetActive (true);

	}

	public void aprifinestra2(){
		
			
			finestrachat.SetActive (true);
	
	}

}
