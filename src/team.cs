/*
 * Copies inizio.soldi into the shared soldiclient and shows whether a character is unlocked from
 * the PlayerPrefs integer stored under tipocarattere. A value of 1 enables the button with the
 * active sprite, and any other value disables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class team : MonoBehaviour {
	public static int soldiclient;
	public string tipocarattere;
	Slider barraenergia;
public Sprite attivo;
public Sprite disattivo;
	// Use this for initialization
	void Start () {
	soldiclient = inizio.soldi;
	string tipo = tipocarattere.ToString();
	// A missing key leaves the sprite and button as they were set in the scene.
	if(PlayerPrefs.HasKey(tipo))
	{if(PlayerPrefs.GetInt(tipo) == 1)
		{GetComponent<Image>().sprite = attivo;
			gameObject.GetComponent<Button>().interactable = true;} 
		else
		{GetComponent<Image>().sprite = disattivo;
			gameObject.GetComponent<Button>().interactable = false;}}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
