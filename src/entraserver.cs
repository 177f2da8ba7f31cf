/*
 * Runs the pre-match lobby of a two-player wager game over a networked object, where the owning
 * side acts as server and the other side as client. Start hides the match objects, shares each
 * side's balance by RPC and restores the last stake from PlayerPrefs. Update keeps the stake
 * fields and status message in step with the shared stake every frame. When both sides confirm
 * through next, the inizia RPC runs on both machines: it takes the stake from the balance and
 * starts a three-second countdown. After that countdown the match interfaces appear, and the
 * victory RPCs later settle the winnings and save the balance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Net.Sockets;
using BeardedManStudios.Network;
using BeardedManStudios.Network.Unity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Events;

public class entraserver : NetworkedMonoBehavior
{

	public GameObject panclient;
	public GameObject energiagigaclient;//da disattivare all'inizio
	public static bool vittoriaclient;
	public static bool vittoriaserver;
	public GameObject panvittoria;
	public GameObject panmorte;
	public Text soldipersi;
	public Text soldivinti;
	public static bool clientingioco = false;
	public Action FinalCleanup;
	public GameObject bottonestart;
	public GameObject interfentraserver;
	public GameObject player;
	public GameObject interfacciaserver;
	public GameObject interfacciaclient;
	/// <summary>
	/// Status code shared over the network: 1 means the stake is valid, 2 means it is too high and
	/// 3 means it is too low.
	/// </summary>
	[NetSync] public int mespublico = 0;
	[NetSync] public int soldiserver = 0;
	public int soldiclient = 0;
	public InputField casellasoldi;
	private bool clientaccettato;
	private bool serveraccettato;
	public Text contorovescia;//casella che mostra il numero in funzione alle quali si percepisce l'avvio
	public Text messaggio;
	public Text showsoldi;
	public GameObject gcasellasoldi;
	public GameObject gshowsoldi;
	private string stringasoldi;
	private string stringasoldinet;
	/// <summary>
	/// Shared stake; when it changes, the network layer calls controllo on the other side so its
	/// fields show the new value.
	/// </summary>
	[NetSync ("controllo", NetworkCallers.Others)]public int soldiscommessi;

    void Start()
    {
		clientingioco =false;
		if(!inizio.musica)
		{
			AudioController.SetCategoryVolume("Music", 0f);
		}
		else
		{
			AudioController.SetCategoryVolume("Music", 80f);

		}

		if(!inizio.suoni)
		{
			AudioController.SetCategoryVolume("SFX", 0f);
		}
		else
		{
			AudioController.SetCategoryVolume("SFX", 80f);

		}

		energiagigaclient.SetActive(false);
		player.SetActive(false);//inizialmente sono disattivati perchè sono ancora nel lobby
		interfacciaserver.SetActive(false);//inizialmente sono disattivati perchè sono ancora nel lobby
		interfacciaclient.SetActive(false);
		contorovescia.text = string.Empty;

		//l'utente server vede la casella di scrittura se si vuole cambiare i soldi da mettere 
		if(IsOwner)
		{
			gcasellasoldi.SetActive(true);
			casellasoldi.enabled= true;
			soldiserver = inizio.soldi;
			RPC("vedisoldiserver",NetworkReceivers.All,soldiserver);
		}
		else if(!IsOwner)//l'utente client non vede la casella di testo ma vede un'altra di controllo cosi sa quanti soldi mette nella scommessa
		{
			clientingioco = true;
			soldiclient = inizio.soldi + 100;
			RPC("vedisoldi",NetworkReceivers.All,soldiclient);

			gcasellasoldi.SetActive(false);
			casellasoldi.enabled= false;
			showsoldi.enabled = true;
			gshowsoldi.SetActive(true);

		}

			// Both sides start from the last saved stake, so reopening the lobby keeps the
			// previous wager.
			soldiscommessi = PlayerPrefs.GetInt("soldiscommessa");

	}

	protected override void OnApplicationQuit()
	{
		base.OnApplicationQuit();

		if (FinalCleanup != null)
			FinalCleanup();
	}
	/// <summary>
	/// Runs on input edits. Blank text sets the stake to 0 without saving it. Text that does not
	/// parse leaves the stake as it was.
	/// </summary>
	public void cambia()
	{
		stringasoldi = casellasoldi.text;
		showsoldi.text = stringasoldi;

		if (string.IsNullOrEmpty (stringasoldi.Trim ())) 
		{
			soldiscommessi = 0;
		} 
		else if (int.TryParse (stringasoldi, System.Globalization.NumberStyles.Integer, null, out int soldi))
		{
			soldiscommessi = soldi;
			PlayerPrefs.SetInt ("soldiscommessa", soldiscommessi);
		}


	}
	/// <summary>
	/// The message is chosen from mespublico before it is recomputed below, so it shows the result
	/// from the previous frame.
	/// </summary>
	void Update()
	{
		controllo();
		stringasoldinet = stringasoldi;
		showsoldi.text=soldiscommessi.ToString();

		if(!clientingioco)
		{
			messaggio.text = "WAIT FOR THE SECOND PLAYER." ;
		}
		else if(mespublico==1)
		{
			messaggio.text = "THE GAME IS READY!";
		}
		else if(mespublico==2)
		{
			messaggio.text = "THE SUM IS TOO HIGH!";
		}
		else if(mespublico==3)//per la somma troppo bassa
		{
			messaggio.text = "THE SUM IS TOO LOW!";
		}

		// Example: server 500, client 300. A stake of 350 leaves the client at -50, giving code 2;
		// a stake of 50 gives code 3; a stake of 200 gives code 1.
		if (soldiserver - soldiscommessi < 0 || soldiclient - soldiscommessi < 0)
		{
			mespublico = 2;//troppo alti
		}
		else if(soldiscommessi < 100)
		{
			mespublico = 3;//troppo bassi
		}else
		{
			mespublico= 1;
		}
		
	}
	/// <summary>
	/// Shows 2, 1, 0 at one-second intervals, hides the start button, then opens the interface for
	/// the local role.
	/// </summary>
	IEnumerator conto()
	{
		int count = 2;
		while(count>=0)
		{
			yield return new WaitForSeconds(1);
			contorovescia.text = count.ToString ();
			bottonestart.SetActive(false);
			count--;
		}

		if (IsOwner)
		{
			player.SetActive(true);
			interfacciaserver.SetActive(true);
			interfentraserver.SetActive(false);

		}
		else
		{
			player.SetActive(true);
			interfacciaserver.SetActive(false);
			interfacciaclient.SetActive(true);
			interfentraserver.SetActive(false);

		}
	}
	/// <summary>
	/// Confirms the stake for the local side. The match starts only after both sides have
	/// confirmed.
	/// </summary>
	public void next()
	{

		// Blank text defaults to the 100 minimum, unlike cambia, which sets 0.
		if (string.IsNullOrEmpty (stringasoldi) || string.IsNullOrEmpty (stringasoldi.Trim ())) 
		{
			soldiscommessi = 100;
		} 
		else if (int.TryParse (stringasoldi, System.Globalization.NumberStyles.Integer, null, out int soldi))
		{
			soldiscommessi = soldi;
			PlayerPrefs.SetInt ("soldiscommessa", soldiscommessi);
		}

		// If either balance cannot cover the stake, nothing is confirmed and the call simply
		// returns.
		if(soldiclient - soldiscommessi <0)
		{
			return;
		}
		else if (soldiserver - soldiscommessi < 0)
		{
			return;
		}
		
		if (IsOwner) 
		{
			serveraccettato = true;
			Debug.Log("server "+serveraccettato);
		}
		else if (!IsOwner)
		{
			clientaccettato = true;
			// The client's confirmation reaches the server only through this RPC; the server
			// checks both flags in entraclient.
			RPC("entraclient",NetworkReceivers.Server,clientaccettato);
		}
		// On the server this starts the match if the client already confirmed. On the client it is
		// reached only once the server's flag was also set.
		if(serveraccettato && clientaccettato)
		{
			RPC("inizia",NetworkReceivers.All);
		}

	}
	/// <summary>
	/// Overwrites the input field with the shared stake, so typed text is replaced every frame.
	/// </summary>
	public void controllo()
	{
		casellasoldi.text = soldiscommessi.ToString();
		showsoldi.text = soldiscommessi.ToString();
	}
	/// <summary>
	/// Both branches disconnect the same way and return to the "inizio" scene.
	/// </summary>
	public void previus()//client e server
	{

		if(IsOwner)
		{
			BeardedManStudios.Network.Networking.PrimarySocket.disconnected += delegate() { };
			BeardedManStudios.Network.Networking.Disconnect();

			Application.LoadLevel("inizio");
		}
		else
		{

			BeardedManStudios.Network.Networking.PrimarySocket.disconnected += delegate() { };
			BeardedManStudios.Network.Networking.Disconnect();
			Application.LoadLevel("inizio");
		}
	}

	[BRPC]
	void esciclient()
	{
	
		BeardedManStudios.Network.Networking.PrimarySocket.disconnected += delegate() { };
		BeardedManStudios.Network.Networking.Disconnect();

		Application.LoadLevel("inizio");
	}


	[BRPC]
	void vedisoldi(int soldi)
	{
		clientingioco = true;
		soldiclient = soldi;
	}
	[BRPC]
	void vedisoldiserver(int soldi)
	{
		soldiserver = soldi;
	}
	/// <summary>
	/// Runs on the server. It records the client's confirmation and starts the match if the server
	/// confirmed first.
	/// </summary>
	[BRPC]
	void entraclient(bool cli)
	{
		clientingioco = true;
		clientaccettato = true;
		if(serveraccettato && clientaccettato)
		{
			RPC("inizia",NetworkReceivers.All);
		}
	}

	[BRPC]
	void inizia()
	{
		StartCoroutine("conto");

		energiagigaclient.SetActive(true);

		// The stake is taken from the local balance when the match starts; each victory RPC adds
		// to or keeps this reduced balance.
		inizio.soldi = inizio.soldi - soldiscommessi;
	}

	public void vittoriaserv()
	{
		RPC("vittoriaserv2",NetworkReceivers.All);
	}
	public void vittoriaclien()
	{
		RPC("vittoriaclien2",NetworkReceivers.All);
	}


	/// <summary>
	/// The owner gets twice the stake back, for a net gain equal to the stake. The client keeps its
	/// already reduced balance and saves it.
	/// </summary>
	[BRPC]
	public void vittoriaserv2()
	{
		if (IsOwner) 
		{
			soldiscommessi = PlayerPrefs.GetInt("soldiscommessa");
			soldivinti.text = soldiscommessi.ToString();
			inizio.soldi += soldiscommessi*2;
			PlayerPrefs.SetInt ("soldi", inizio.soldi);
			panvittoria.SetActive(true);
		}
		else 
		{
			panclient.SetActive(false);
			soldiscommessi = PlayerPrefs.GetInt("soldiscommessa");
			soldipersi.text = soldiscommessi.ToString();
			panmorte.SetActive(true);
			PlayerPrefs.SetInt ("soldi", inizio.soldi);
		}


	}

	[BRPC]//quello ottenuto dalla rete
	public void vittoriaclien2()
	{
		if (!IsOwner) {
			soldiscommessi = PlayerPrefs.GetInt("soldiscommessa");
			int soldi = soldiscommessi*2;
			soldivinti.text = soldi.ToString();
			// Example: a stake of 200 shows 400 as winnings and adds 600 to the balance.
			inizio.soldi += soldiscommessi*3;
			panvittoria.SetActive(true);
			PlayerPrefs.SetInt ("soldi", inizio.soldi);
		}
		else 
		{
			panclient.SetActive(false);
			soldiscommessi = PlayerPrefs.GetInt("soldiscommessa");
			soldipersi.text = soldiscommessi.ToString();
			panmorte.SetActive(true);
			PlayerPrefs.SetInt ("soldi", inizio.soldi);
		}
	}

}
