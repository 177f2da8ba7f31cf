/*
 * Sets a level-select button's sprite and clickability from the saved "liv"+numliv flag that
 * inizio and gioco write; when the key is missing, the button is left as set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class livello : MonoBehaviour {
	public int numliv;
	public Sprite attivo;
	public Sprite disattivo;

	// Use this for initialization
	void Start () {

		string liv= "liv" + numliv;
	
		bool keyExists = PlayerPrefs.HasKey (liv);
	if (keyExists) {
	
		if(PlayerPrefs.GetInt (liv)==1){
			GetComponent<Image>().sprite=attivo;
			gameObject.GetComponent<Button>().interactable=(true);
		}
		else{ GetComponent<Image>().sprite=disattivo;  gameObject.GetComponent<Button>().interactable=(false);}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
