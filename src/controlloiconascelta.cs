/*
 * Sets the sprites of five UI icons from saved choices. At start, each icon is paired with a
 * PlayerPrefs key. The string stored under that key is compared with a fixed set of names, and the
 * sprite for the matching name is put on the icon's Image component. Update is empty and assegna
 * is called only from Start, so the icons reflect the saved values as they were when this object
 * started.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlloiconascelta : MonoBehaviour {
	public GameObject icona1;
	public GameObject icona2;
	public GameObject icona3;
	public GameObject icona4;
	public GameObject icona5;

	Sprite immaginescelta;

	/// <summary>
	/// Each sprite here belongs to exactly one saved name tested in assegna. An icon whose saved
	/// name matches gets that sprite, even if the field was left empty.
	/// </summary>
	public Sprite iconacorvo;
	public Sprite iconacontadino;
	public Sprite iconacontadino2;
	public Sprite iconacavmagro;
	public Sprite iconacavlanciaspada;
	public Sprite iconacavlancia;
	public Sprite iconacavrosso;
	public Sprite iconatrampoli;
	public Sprite iconaarabo;
	public Sprite iconacammello;
	public Sprite iconatrampoliarabo;
	public Sprite iconatronco;
	public Sprite iconacatapulta;
	public Sprite iconacavinverno;
	public Sprite iconatrampoliinverno;
	public Sprite iconaspartano;
	public Sprite iconatrampolispartano;

	// Use this for initialization
	void Start () {

		// Keys "uno" to "cinque" feed icons 1 to 5 in order. Each key holds the name saved for
		// that slot.
		assegna("uno", icona1);
		assegna("due", icona2);
		assegna("tre", icona3);
		assegna("quattro", icona4);
		assegna("cinque", icona5);


	}

	/// <summary>
	/// Reads the key again for every test, and the tests are separate ifs. The names are all
	/// different, so at most one test matches. A missing key reads as an empty string, nothing
	/// matches, and the icon keeps the sprite it already had. For example, if "tre" holds "arabo",
	/// icona3 gets iconaarabo. The icon must carry an Image component.
	/// </summary>
	void assegna(string num,GameObject icona){
		
		// Matching is exact and case sensitive, so "Corvo" would match no test.
		if (PlayerPrefs.GetString(num) == ("corvo")) {
			icona.GetComponent<Image>().sprite = iconacorvo;
		}

		if (PlayerPrefs.GetString(num) == ("contadino")) {
			icona.GetComponent<Image>().sprite = iconacontadino;
		}

		if (PlayerPrefs.GetString(num) == ("contadino2")) {
			icona.GetComponent<Image>().sprite = iconacontadino2;
		}
		if (PlayerPrefs.GetString(num) == ("cavmagro")) {
			icona.GetComponent<Image>().sprite = iconacavmagro;
		}
		if (PlayerPrefs.GetString(num) == ("cavlanciaspada")) {
		icona.GetComponent<Image>().sprite = iconacavlanciaspada;
		}
		if (PlayerPrefs.GetString(num) == ("cavlancia")) {
			icona.GetComponent<Image>().sprite = iconacavlancia;
		}
		if (PlayerPrefs.GetString(num) == ("cavrosso")) {
			icona.GetComponent<Image>().sprite = iconacavrosso;
		}
		if (PlayerPrefs.GetString(num) == ("trampoli")) {
			icona.GetComponent<Image>().sprite = iconatrampoli;
		}
		if (PlayerPrefs.GetString(num) == ("arabo")) {
			icona.GetComponent<Image>().sprite = iconaarabo;
		}
		if (PlayerPrefs.GetString(num) == ("cammello")) {
			icona.GetComponent<Image>().sprite = iconacammello;
		}
		if (PlayerPrefs.GetString(num) == ("trampoliarabo")) {
			icona.GetComponent<Image>().sprite = iconatrampoliarabo;
		}
		if (PlayerPrefs.GetString(num) == ("tronco")) {
			icona.GetComponent<Image>().sprite = iconatronco;
		}

		if (PlayerPrefs.GetString(num) == ("catapulta")) {
		icona.GetComponent<Image>().sprite = iconacatapulta;
		}

		if (PlayerPrefs.GetString(num) == ("cavinverno")) {
			icona.GetComponent<Image>().sprite = iconacavinverno;
		}

		if (PlayerPrefs.GetString(num) == ("trampoliinverno")) {
			icona.GetComponent<Image>().sprite = iconatrampoliinverno;
		}
		if (PlayerPrefs.GetString(num) == ("spartano")) {
			icona.GetComponent<Image>().sprite = iconaspartano;
		}

		if (PlayerPrefs.GetString(num) == ("trampolispartano")) {
			icona.GetComponent<Image>().sprite = iconatrampolispartano;
		} 


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
