using UnityEngine;

public class attivamenu : MonoBehaviour {
public GameObject pannelloliv;

	// Use this for initialization
	void Start () {

		// Read only at Start, so later changes to the flag need a reload.
		if (inizio.menulivaperto) 
						{pannelloliv.SetActive (true);

				}

		else 
						{pannelloliv.SetActive (false);
				}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
