using UnityEngine;

public class camerareclame : MonoBehaviour {
public GameObject contadino;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	public static bool attivazoom = false;
	void Update () {
		// While the flag is set, the camera tracks contadino every frame at z = -5 with size 6.
		if (attivazoom) {
						transform.position = new Vector3 (this.contadino.transform.position.x, this.contadino.transform.position.y, -5);
			GetComponent<Camera>().orthographicSize = 6;
				}
	
	}
}
