using UnityEngine;

public class energiagigantenet : MonoBehaviour {

	RectTransform rt;

	public netgioco gigante;


	// Use this for initialization
	void Start () {

		rt = GetComponent<RectTransform> ();

		// Sets the bar size and maximum once, from the giant's starting values. Later changes to
		// the maximum are not picked up.
		rt.sizeDelta = gigante.lunghezzabarraenergia;

		GetComponent<UnityEngine.UI.Slider> ().maxValue = gigante.energianet;
	}
	
	// Update is called once per frame
	void Update () {

		// Looks up the Slider on every frame.
		GetComponent<UnityEngine.UI.Slider> ().value = gigante.energianet;
	}
}
