using UnityEngine;

public class daticlient : MonoBehaviour {

	public static int soldiclient;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Copied every frame, so it lags inizio.soldi by at most one frame.
		soldiclient = inizio.soldi;

	}
}
