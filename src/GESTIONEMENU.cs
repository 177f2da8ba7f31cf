/*
 * Drives the main menu: it restores the music and sound-effect switches from PlayerPrefs, opens
 * one panel at a time, loads the chosen level scene and quits on Escape. Each panel button first
 * calls resetta, which hides every panel and clears negozio.gioconet, and only then sets the flag
 * and shows its own panel, so that order decides whether the next game counts as a network game.
 * The two toggles keep inizio.musica or inizio.suoni, the button sprite, the AudioController
 * category volume and the saved preference in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class GESTIONEMENU : MonoBehaviour
{


	public Button suoni;

	public Button musica;

	public Sprite attiva;
	
	public Sprite disattiva;

	public GameObject pannelloliv;

	public GameObject pannelloopz;

	public GameObject pannelloequip;

	public GameObject pannellomulty;

	public GameObject pannellosquadra;





	// Use this for initialization
	void Start ()
	{
		// A missing key reads as 1, so music and effects both start on at first launch.
		inizio.musica = PlayerPrefs.GetInt ("Music", 1) == 1;
		inizio.suoni = PlayerPrefs.GetInt ("SFX", 1) == 1;


				if(inizio.musica == true)
				{
			musica.GetComponent<Image> ().sprite = attiva;
			// Music plays at 50 and effects at 100; fxmusic and fxsuoni restore the same levels
			// when switched back on.
			AudioController.SetCategoryVolume("Music",50f);
				}
				else if(inizio.musica == false)
				{
			musica.GetComponent<Image> ().sprite = disattiva;
			AudioController.SetCategoryVolume("Music",0f);
				}

								if(inizio.suoni==true)
								{
			suoni.GetComponent<Image>().sprite = attiva;
			AudioController.SetCategoryVolume("SFX",100f);
								}
								else if(inizio.suoni==false)
								{
			suoni.GetComponent<Image>().sprite = disattiva;
			AudioController.SetCategoryVolume("SFX",0f);
								}

	}

	public void attivagamecircle()
	{
		AGSClient.ShowGameCircleOverlay();
	}

	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI();
	}
	
	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKey (KeyCode.Escape)) {

			Application.Quit ();

		}
	}


	public void pannellolivelli()
	{
		resetta ();
		negozio.gioconet = false;
		pannelloliv.SetActive (true);
	}

	public void pannellomultiplayer()
	{
		// resetta runs first because it clears gioconet; setting it true afterwards is what marks
		// the multiplayer path.
		resetta ();
		// Any existing connection is closed before the multiplayer panel is shown.
		BeardedManStudios.Network.Networking.Disconnect ();
		negozio.gioconet = true;
		pannellomulty.SetActive (true);
	}
	public void pannelloteam()
	{
		resetta ();
		negozio.gioconet = true;
		pannellosquadra.SetActive (true);
	}

	public void pannelloopzioni()
	{
		resetta ();
		negozio.gioconet = false;
		pannelloopz.SetActive (true);
	}

	public void pannelloequipaggiamento()
	{
		resetta ();
		pannelloequip.SetActive (true);
	}

	public void resetta ()
	{
		pannellosquadra.SetActive (false);
		negozio.gioconet = false;
		pannellomulty.SetActive (false);
		pannelloopz.SetActive (false);
		pannelloliv.SetActive (false);
		pannelloequip.SetActive (false);
	}

	public void caricaliv(int livello)
	{
		negozio.gioconet = false;
		inizio.livelloscelto = livello;
		// The tests run in order, so earlier ones win. For example, 3 fails the 0 and 1 tests and
		// falls into 1..4, loading "gioco". 5 skips 1..4 and loads "liv5". Values outside 0..20
		// load nothing, though livelloscelto is still stored.
		if (livello == 0) {
			Application.LoadLevel ("gioco");
		} else if (livello == 1) {
			Application.LoadLevel ("liv1");
		} else if (inizio.livelloscelto >= 1 && inizio.livelloscelto <= 4) {
			Application.LoadLevel ("gioco");
		} else if (livello == 5) {
			Application.LoadLevel ("liv5");
		} else if (inizio.livelloscelto >= 6 && inizio.livelloscelto <= 9) {
			Application.LoadLevel ("deserto");
		} else if (livello == 10) {
			Application.LoadLevel ("liv10");
		} else if (inizio.livelloscelto >= 11 && inizio.livelloscelto <= 14) {
			Application.LoadLevel ("ghiaccio");
		} else if (livello == 15) {
			Application.LoadLevel ("liv15");
		} else if (inizio.livelloscelto >= 16 && inizio.livelloscelto <= 19) {
			Application.LoadLevel ("sparta");
		}
		else if (livello == 20) {
			Application.LoadLevel ("liv20");
		}


	}

	public void fxsuoni()
	{

		if(inizio.suoni==true)
		{
			suoni.GetComponent<Image>().sprite = disattiva;
			AudioController.SetCategoryVolume("SFX",0f);
			inizio.suoni=false;
			// Saved as 0 or 1 so Start can rebuild the switch on the next launch.
			PlayerPrefs.SetInt ("SFX", inizio.suoni ? 1 : 0);
		}
		else if(inizio.suoni==false)
		{
			suoni.GetComponent<Image>().sprite = attiva;
			AudioController.SetCategoryVolume("SFX",100f);
			inizio.suoni=true;
			PlayerPrefs.SetInt ("SFX", inizio.suoni ? 1 : 0);
		}

	}

	public void fxmusic()
	{

		if(inizio.musica == true)
		{
			musica.GetComponent<Image>().sprite = disattiva;
			AudioController.SetCategoryVolume("Music",0f);
			inizio.musica =false;
			PlayerPrefs.SetInt ("Music", inizio.musica ? 1 : 0);
		}
		else if(inizio.musica == false)
		{
			musica.GetComponent<Image>().sprite = attiva;
			AudioController.SetCategoryVolume("Music",50f);
			inizio.musica =true;
			PlayerPrefs.SetInt ("Music", inizio.musica ? 1 : 0);
		}


	}

	public void liv6()
	{
		negozio.gioconet = false;
		// Leaves the same state as caricaliv(12), since 12 lies in 11..14, which loads "ghiaccio".
		inizio.livelloscelto = 12;
		Application.LoadLevel ("ghiaccio");
	}
}
