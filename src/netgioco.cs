/*
 * Runs the player's giant in a networked level. The owning peer reads the saved loadout, sets the
 * boots tier and the special-weapon code, and shares them through synced fields and RPCs, so every
 * copy shows the same gear and bar size. Each button handler writes an action code into the synced
 * ani field and runs it locally through cambiaani; other peers run the same dispatch when the
 * value arrives, and attivabottoni puts it back to 0. Health is kept in the static energia, which
 * colpito lowers. The owner mirrors it into energianet, which every peer draws, and starts the
 * death sequence at zero. Update also checks kills against the level target to show victory and
 * count up the coins earned, and the end-of-level methods disconnect and return to the inizio
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using BeardedManStudios.Network;
using BeardedManStudios.Network.Unity;
using System;


public class netgioco :BeardedManStudios.Network.NetworkedMonoBehavior{

	public entraserver entraserver;
	public Text soldipersi;
	public corponet corpo;
	public GameObject newrecord;
	public GameObject generatoredx;
	public GameObject generatoresx;
	public Slider energiacentrale;

	/// <summary>
	/// Holds the coin total at level start until sommasoldi turns it into the coins earned this
	/// level; soldilivdazero is the value the counter shows as it climbs from 0 to that target.
	/// </summary>
	int soldilivello;
	int soldilivdazero;
	public Text tsoldilivello;
	bool soldicontati;
	public cielo cielo;
	string tipocentrale;
	/// <summary>
	/// Special-weapon code, 8 to 11. Set by controllocentrale or vedicentrale and read by
	/// centraleesegui.
	/// </summary>
	[NetSync]int itipocentrale;
	/// <summary>
	/// Boots tier, 1 to 4. A synced change runs controlloscarpenet on every peer.
	/// </summary>
	[NetSync("controlloscarpenet",NetworkCallers.Everyone)]int scarpe;
	public GameObject scarpafortesx;
	public GameObject scarpafortedx;
	public GameObject scarpafortissimasx;
	public GameObject scarpafortissimadx;
	public GameObject stivali4sx;
	public GameObject stivali4dx;
	public GameObject reclame;
	public GameObject tastopausa;
	public GameObject pannellocomandi;
	public GameObject pausegame;
	public GameObject pannellomorte;
	public GameObject pannellovittoria;
	public GameObject sfondovittoria;
	/// <summary>
	/// Static, so it survives scene loads. Awake clears it, and morte sets it so the death sequence
	/// runs once.
	/// </summary>
	public static bool gigantemorto;
	public Button bdestra;
	public Button bsinistra;
	public Button bdestramano;
	public Button bsinistramano;
	public Text totmorti;
	public Text textmorti;
	public static float energia;
	public static bool vittoria=false;
	public Slider energiagigaclient;
	public Slider barraenergia;
	[NetSync] public float energianet;
	Animator anim;
	[NetSync]public bool scudo;
	public GameObject scudofrontale;
	/// <summary>
	/// Other peers run cambiaani when this synced value changes; the local peer calls it directly.
	/// </summary>
	[NetSync("cambiaani",NetworkCallers.Others)]public int ani;
	RectTransform rt;
	RectTransform rt2;
	public Vector2 lunghezzabarraenergia;
	void Awake(){

		// Both disconnect events end the match the same way. The work is queued with
		// MainThreadManager so that disconnecting and loading the scene run on Unity's main
		// thread.
		Networking.PrimarySocket.playerDisconnected += (msg) =>
		{
			MainThreadManager.Run(() =>
			                      {
				Networking.Sockets[15937].Disconnect();
				Debug.Log("Server: " + msg);
				Networking.Disconnect();
				Application.LoadLevel ("inizio");
			});
		};
		Networking.PrimarySocket.serverDisconnected += (msg) =>
		{
			MainThreadManager.Run(() =>
			                      {
				Networking.Sockets[15937].Disconnect();
				Debug.Log("Server: " + msg);
				Networking.Disconnect();
				Application.LoadLevel ("inizio");
			});
		};

		reclame = GameObject.Find("reclame");
		anim= GetComponent<Animator>();
		newrecord.SetActive (false);
		// Only the owner sizes the bar from its saved health. With energiagigante 400 the bar is
		// 200 wide with a maximum of 400, and peers receive 200, which barraenergianet doubles
		// back to 400.
		if (IsOwner) {
			rt = barraenergia.GetComponent<RectTransform> ();
			rt.sizeDelta = new Vector2 (inizio.energiagigante / 2, 30);
			int ene = inizio.energiagigante / 2;
			barraenergia.maxValue = inizio.energiagigante;
			RPC ("barraenergianet", BeardedManStudios.Network.NetworkReceivers.Others, ene);
		}
				// These statics carry over from the previous level, so they are reset before Start
				// and Update read them.
				inizio.morti =0;
				tastopausa.SetActive (true);
				pannellovittoria.SetActive (false);
				sfondovittoria.SetActive (false);
				gigantemorto = false;
				energia = inizio.energiagigante;
				pannellomorte.SetActive (false);
	}
	
	[BRPC]void barraenergianet(int ene){
		rt = barraenergia.GetComponent<RectTransform> ();
		rt.sizeDelta = new Vector2 (ene, 30);
		barraenergia.maxValue = ene*2;
	}
	/// <summary>
	/// Does what controllocentrale does, but keyed by the received code, so remote copies trigger
	/// the right animation and power. A code outside 8 to 11 keeps the previous weapon.
	/// </summary>
	[BRPC]void vedicentrale(int tipo){
		itipocentrale = tipo;
		if (itipocentrale == 8) {
			inizio.potenzacentrale = 35;
			tipocentrale = "usacatena";
		} else if (itipocentrale == 9) {

			inizio.potenzacentrale = 40;
			tipocentrale="usaghiaccio";
			itipocentrale =9;
		}else if(itipocentrale == 10){
			inizio.potenzacentrale = 1800;
			tipocentrale="usaroccia";
			itipocentrale =10;
		}else if(itipocentrale == 11){
			inizio.potenzacentrale = 1500;
			tipocentrale="usasalto";
			itipocentrale =11;
		}
	}
	/// <summary>
	/// Order matters: controlloscarpe fills scarpe before controlloscarpenet applies it, and
	/// controllocentrale sets itipocentrale before the owner sends it.
	/// </summary>
	void Start () {
		ani = 0;
		anim = GetComponent<Animator> ();
		if (!inizio.musica) {
			AudioController.SetCategoryVolume ("Music", 0);
		} else {
			AudioController.SetCategoryVolume ("Music", 80);
		}
		if (!inizio.suoni) {
			AudioController.SetCategoryVolume ("SFX", 0);
		} else {
			AudioController.SetCategoryVolume ("SFX", 80);
		}
		if (inizio.scudoattivo) {
			scudofrontale.GetComponent<SpriteRenderer> ().enabled = true;
			scudo = true;
		} else {
			scudo = false;
			scudofrontale.GetComponent<SpriteRenderer> ().enabled = false;
		}
		inizio.menulivaperto = false;
		soldilivello = inizio.soldi;
			controlloscarpe();
		controlloscarpenet ();
		controllocentrale ();
		// The owner sends the code that controllocentrale has just set.
		if (IsOwner) {	
			RPC ("vedicentrale", BeardedManStudios.Network.NetworkReceivers.Others,itipocentrale);
		}
		vittoria = false;
		AdTest.Instance.createIad ();
		energianet = energia;
	}
	/// <summary>
	/// Maps the saved weapon to a power, a trigger name and a code. If no case matches, the fields
	/// keep their previous values.
	/// </summary>
	void controllocentrale(){
		if (inizio.armacent == inizio.armacentrale.palla) {
			inizio.potenzacentrale = 35;
			tipocentrale = "usacatena";
			itipocentrale = 8;
		}else if(inizio.armacent == inizio.armacentrale.ghiaccio){
			inizio.potenzacentrale = 40;
			tipocentrale="usaghiaccio";
			itipocentrale =9;
		}else if(inizio.armacent == inizio.armacentrale.pietra){
			inizio.potenzacentrale = 1800;
			tipocentrale="usaroccia";
			itipocentrale =10;
		}else if(inizio.armacent == inizio.armacentrale.supersalto){
			inizio.potenzacentrale = 1500;
			tipocentrale="usasalto";
			itipocentrale =11;
		}
	}

	/// <summary>
	/// Maps the saved boots to tiers 1 to 4. Higher tiers give more power, a faster animator and
	/// their own sprite pair; an unmatched value leaves scarpe unchanged.
	/// </summary>
	void controlloscarpe(){
		if (inizio.scarponi == inizio.piedi.normali) {
			scarpe = 1;
			inizio.potenzascarpe = 13;
			anim.speed = 1.1f;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(inizio.scarponi == inizio.piedi.stivali2){
			scarpe = 2;

			inizio.potenzascarpe = 29;
			anim.speed = 1.25f;
			scarpafortedx.SetActive (true);
			scarpafortesx.SetActive (true);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(inizio.scarponi == inizio.piedi.stivali3){
			

			scarpe = 3;
			anim.speed = 1.4f;
			inizio.potenzascarpe = 60;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (true);
			scarpafortissimadx.SetActive (true);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(inizio.scarponi == inizio.piedi.stivali4){
			scarpe = 4;
			anim.speed = 1.5f;
			inizio.potenzascarpe = 100;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (true);
			stivali4dx.SetActive (true);
		}

	}
	/// <summary>
	/// Applies a tier from scarpe alone, without the saved loadout, so it works on peers that only
	/// receive the number.
	/// </summary>
	void controlloscarpenet(){
		if (scarpe == 1) {

			inizio.potenzascarpe = 13;
			anim.speed = 1.1f;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(scarpe == 2){

			inizio.potenzascarpe = 29;
			anim.speed = 1.25f;
			scarpafortedx.SetActive (true);
			scarpafortesx.SetActive (true);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(scarpe == 3){


			anim.speed = 1.4f;
			inizio.potenzascarpe = 60;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (true);
			scarpafortissimadx.SetActive (true);
			stivali4sx.SetActive (false);
			stivali4dx.SetActive (false);
		}else if(scarpe == 4){

			anim.speed = 1.5f;
			inizio.potenzascarpe = 100;
			scarpafortedx.SetActive (false);
			scarpafortesx.SetActive (false);
			scarpafortissimasx.SetActive (false);
			scarpafortissimadx.SetActive (false);
			stivali4sx.SetActive (true);
			stivali4dx.SetActive (true);
			}
	}
	// Update is called once per frame
	void Update () {
		// Only the owner publishes health; every peer, the owner included, draws the bar from
		// energianet.
		if (IsOwner) {
			energianet = energia;
		}
		barraenergia.GetComponent<Slider> ().value = energianet;
		textmorti.GetComponent<Text> ().text = ""+inizio.morti;
		// Level 0 has no kill target: the counter shows infinity and the victory check below is
		// skipped.
		if (inizio.livelloscelto ==0) {
			totmorti.GetComponent<Text> ().text = "∞";
		} else {
			totmorti.GetComponent<Text> ().text = ""+inizio.uccisioni;
		}
		// Only the owner decides death. morte sets ani to 13 so the other peers play it through
		// the sync.
		if (IsOwner && energia <= 0) {
			morte ();

		}
		// This stays true on every later frame, so the panels and the trigger are set again each
		// frame; soldicontati limits the coin tally to one run.
		if (inizio.livelloscelto != 0 && inizio.morti >= inizio.uccisioni) {
			pannellovittoria.SetActive (true);
			sfondovittoria.SetActive (true);
			AudioController.SetCategoryVolume ("SFX", 0);
			pannellocomandi.SetActive (false);
			vittoria = true;
			anim.SetTrigger ("vittoria");
			if (!soldicontati) {
				sommasoldi ();
				StartCoroutine ("contosoldi");
			}
		
		}
	}
	public void fvittoria(){
		pannellovittoria.SetActive (true);
		sfondovittoria.SetActive (true);
		AudioController.SetCategoryVolume ("SFX", 0);
		pannellocomandi.SetActive (false);
		entraserver.vittoriaserver = true;
		anim.SetTrigger ("vittoria");
	}
	/// <summary>
	/// Example: a player starts with 500 coins and ends level 3 with 650. soldilivello becomes 150,
	/// which the counter shows, and the 300 bonus goes into inizio.soldi without being shown.
	/// </summary>
	void sommasoldi(){
		if (!soldicontati) {
			soldilivello = inizio.soldi - soldilivello;
			inizio.soldi += (100 * inizio.livelloscelto);
			soldicontati = true;
		}
	
	}
	/// <summary>
	/// Adds one per step and restarts itself by name until it reaches soldilivello. Each wait lasts
	/// at least one frame, so 150 coins take about 150 frames.
	/// </summary>
	IEnumerator contosoldi(){
		if (soldilivdazero < soldilivello) {
			yield return new WaitForSeconds (0.000001f);
			soldilivdazero += 1;
			tsoldilivello.GetComponent<Text> ().text = "" + soldilivdazero;
			StartCoroutine ("contosoldi");
		}
	}
	/// <summary>
	/// Update calls this on every frame while energia is at or below zero, and gigantemorto keeps
	/// it to a single run.
	/// </summary>
	void morte(){
		if (!gigantemorto) {
			ani = 13;
			disattivacollisore2 ();
			anim.SetTrigger ("morte");
			pannellocomandi.SetActive (false);
			AudioController.SetCategoryVolume ("SFX", 0);
			this.entraserver.vittoriaclien ();
			gigantemorto = true;
		}
	}
	/// <summary>
	/// Codes: 1 left hand, 2 right hand, 3 left, 4 left with shield, 5 right, 6 right with shield,
	/// 7 special weapon, 13 death. 0 and any other value do nothing.
	/// </summary>
	public void cambiaani(){
			if (ani == 1) {
				sinistramanoesegui ();
			} else if (ani == 2) {
				destramanoesegui ();
			} else if (ani == 3) {
				sinistraesegui ();
			} else if (ani == 4) {
				sinistrascudoesegui ();
			} else if (ani == 5) {
				destraesegui ();
			}else if( ani == 6){
				destrascudoesegui ();
			}else if(ani == 7){
				centraleesegui ();
			}else if(ani == 13){
				muoreesegui ();
			}
	}
	
	public void destra(){
		if (!scudo) {
			ani = 5;
			cambiaani ();
		} else if (scudo) {
			ani =6;
			cambiaani ();
		}
	} 
	void muoreesegui(){
		anim.SetTrigger ("morte");
	}
	/// <summary>
	/// Locks only the two move buttons, but attivabottoni unlocks all four after 0.7 seconds.
	/// </summary>
	void destraesegui(){

			anim.SetTrigger ("destra");
			bdestra.GetComponent<Button> ().interactable = false;
			bsinistra.GetComponent<Button> ().interactable = false;
			disattivacollisore ();
			StartCoroutine ("attivabottoni");

	}
	void destrascudoesegui(){
		anim.SetTrigger ("destrascudo");
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		disattivacollisore ();
		StartCoroutine ("attivabottoni");
	}

	public void destramano (){
		ani = 2;
		cambiaani ();
	}
	void destramanoesegui(){
		if (!scudo) {
				anim.SetTrigger ("destramano");
		} else if (scudo) {
			anim.SetTrigger ("destrascudomano");
		}
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		bdestramano.GetComponent<Button> ().interactable = false;
		bsinistramano.GetComponent<Button> ().interactable = false;
		StartCoroutine ("attivabottoni");
	}
	public void suonomano(){
		AudioController.Play ("braccio");
	}
	public void suonoterra(){
		AudioController.Play ("boom");
	}

	public void sinistra(){
		if (!scudo) {
			ani = 3;
			cambiaani ();
		} else if (scudo) {
			ani = 4;
			cambiaani ();
		}

	}
	void sinistraesegui(){
			anim.SetTrigger ("sinistra");
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		disattivacollisore ();
		StartCoroutine ("attivabottoni");
	}
	void sinistrascudoesegui(){
		anim.SetTrigger ("sinistrascudo");
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		disattivacollisore ();
		StartCoroutine ("attivabottoni");
	}

	public void sinistramano(){
		ani = 1;
		cambiaani ();
	}
	void sinistramanoesegui(){
		if (!scudo) {
			anim.SetTrigger ("sinistramano");
		} else if (scudo) {
			anim.SetTrigger ("sinistrascudomano");
		}
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		bdestramano.GetComponent<Button> ().interactable = false;
		bsinistramano.GetComponent<Button> ().interactable = false;
		StartCoroutine ("attivabottoni");
	}
	/// <summary>
	/// Resetting ani to 0 means the next press writes a new value, even when it repeats the last
	/// action.
	/// </summary>
	IEnumerator attivabottoni(){
		yield return new WaitForSeconds (0.7f);
		bdestra.GetComponent<Button> ().interactable = true;
		bsinistra.GetComponent<Button> ().interactable = true;
		bdestramano.GetComponent<Button> ().interactable = true;
		bsinistramano.GetComponent<Button> ().interactable = true;
		ani = 0;
	}
	IEnumerator usasalto(){
		yield return new WaitForSeconds (1f);
		AudioController.Play ("boomboom");
	}
	IEnumerator usaroccia(){
		yield return new WaitForSeconds (2.52f);
		AudioController.Play ("boom");
	}
	/// <summary>
	/// Runs only when the charge slider is full. centraleesegui empties it and caricacentrale
	/// refills it.
	/// </summary>
	public void centrale(){
		if (energiacentrale.value >= 1) {
				ani = 7;
				cambiaani ();
		}
	}
	/// <summary>
	/// For a code outside 8 to 11, tipocentrale keeps its last value and the trigger below fires
	/// with that name.
	/// </summary>
	void centraleesegui(){
		if (itipocentrale == 8) {
			tipocentrale="usacatena";
			AudioController.Play("Lancia");
		}else if(itipocentrale == 9){
			tipocentrale="usaghiaccio";
			AudioController.Play("grandine");
			this.cielo.GetComponent<cielo>().lanciagrandine ();
		}else if(itipocentrale == 10){
			tipocentrale="usaroccia";
			this.disattivacollisore2 ();
			StartCoroutine ("usaroccia");
			StartCoroutine ("lanciaurlo");
		}else if(itipocentrale == 11){
			tipocentrale="usasalto";
			this.disattivacollisore2 ();
			StartCoroutine ("usasalto");
		}
		// The trigger names are the strings in tipocentrale; the rock and jump weapons also use
		// them as names of the coroutines started above.
		anim.SetTrigger (tipocentrale);
		bdestra.GetComponent<Button> ().interactable = false;
		bsinistra.GetComponent<Button> ().interactable = false;
		bdestramano.GetComponent<Button> ().interactable = false;
		bsinistramano.GetComponent<Button> ().interactable = false;
		StartCoroutine ("attivabottoni");
		energiacentrale.GetComponent<Slider>().value = 0;
		StartCoroutine ("caricacentrale");
	}
	IEnumerator lanciaurlo(){
	
		yield return new WaitForSeconds (0.7f);
		AudioController.Play ("urlo");
	}
	/// <summary>
	/// Adds 0.001 per step, so a full bar takes 1000 steps. Each wait lasts at least one frame,
	/// which gives about 17 seconds at 60 frames per second.
	/// </summary>
	IEnumerator caricacentrale(){
		yield return new WaitForSeconds (0.003f);
			energiacentrale.GetComponent<Slider> ().value = energiacentrale.GetComponent<Slider> ().value + 0.001f;
		if (energiacentrale.GetComponent<Slider> ().value < 1) {
			StartCoroutine ("caricacentrale");
		}
	}

	public void guardadestra(){
		anim.SetTrigger ("guardadestra");
	}
	public void guardasinistra(){
		anim.SetTrigger ("guardasinistra");
	}
	/// <summary>
	/// Only lowers the static health; Update sees the zero and starts the death.
	/// </summary>
	public void colpito(int dolore){
		anim.SetTrigger ("colpito");
		energia -= dolore;
		AudioController.Play ("Male1");

	}
	/// <summary>
	/// The flag clears itself after 0.35 seconds unless inanimazionefalse clears it first.
	/// </summary>
	public void inanimazionetrue(){
		anim.SetBool ("inanimazione",true);
		StartCoroutine ("disattivainanimazione");
	}
	public void inanimazionefalse(){
		anim.SetBool ("inanimazione",false);
	}
	IEnumerator disattivainanimazione(){
		yield return new WaitForSeconds (0.35f);
		anim.SetBool ("inanimazione",false);
	}
	public void finelivelloperso(){
		Networking.PrimarySocket.disconnected+= () =>
		{
		};
		Networking.Disconnect ();
		Application.LoadLevel ("inizio");
	}
	
		public void finelivellovinto(){
		Networking.PrimarySocket.disconnected+= () =>
		{
		};
		Networking.Disconnect ();
		Application.LoadLevel ("inizio");
	}
	/// <summary>
	/// Waits 3 seconds, then leaves the network, destroys this networked object, shows an
	/// interstitial and loads inizio.
	/// </summary>
	IEnumerator liv(){
		yield return new WaitForSeconds (3);
		inizio.menulivaperto = false;
		Networking.PrimarySocket.disconnected+= () =>
		{
				};
		Networking.Disconnect ();
		NetworkDestroy (NetworkedId);
		AdTest.Instance.DisplayInterstitial ();
		Application.LoadLevel ("inizio");
	}
	/// <summary>
	/// Loads saved progress into inizio and writes defaults for missing keys. For an out-of-range
	/// value only the stored key is rewritten, so a negative coin count read here stays in
	/// inizio.soldi for this session.
	/// </summary>
	public void caricadati(){
		if (PlayerPrefs.HasKey ("soldi")) {
			inizio.soldi = PlayerPrefs.GetInt ("soldi");
			if (inizio.soldi < 0) {
				PlayerPrefs.SetInt ("soldi", 0);
			}
		} else {
			PlayerPrefs.SetInt ("soldi", 0);
		}

		if (PlayerPrefs.HasKey ("scudoattivo")) {
			inizio.scudoattivo = PlayerPrefs.GetInt ("scudoattivo") == 1;
		} else {
			PlayerPrefs.SetInt ("scudoattivo", inizio.scudoattivo? 1:0);
		}

		if (PlayerPrefs.HasKey ("mortitotali")) {
			inizio.mortitotali=PlayerPrefs.GetInt ("mortitotali");
			if (inizio.mortitotali < 0) {
				PlayerPrefs.SetInt ("mortitotali", 0);
			}
		} else {
			PlayerPrefs.SetInt ("mortitotali", 0);
		}


		if (PlayerPrefs.HasKey ("numvolteenergia")) {
			inizio.numvolteenergia=PlayerPrefs.GetInt ("numvolteenergia");
			if (inizio.numvolteenergia < 0) {
				PlayerPrefs.SetInt ("numvolteenergia", 0);
			}
		} else {
			PlayerPrefs.SetInt ("numvolteenergia", 0);
		}

		// A stored health below 100 is written back as 100; a missing key stores the current
		// inizio value.
		if (PlayerPrefs.HasKey ("energiagigante")) {
			inizio.energiagigante=PlayerPrefs.GetInt ("energiagigante");
			if (inizio.energiagigante< 100) {
				PlayerPrefs.SetInt ("energiagigante", 100);
			}
		} else {
			PlayerPrefs.SetInt ("energiagigante", inizio.energiagigante);
		}

		if (PlayerPrefs.HasKey ("prezzoenergia")) {
			inizio.prezzoenergia=PlayerPrefs.GetInt ("prezzoenergia");
			if (inizio.prezzoenergia<500) {
				PlayerPrefs.SetInt ("prezzoenergia", 500);
			}
		} else {
			PlayerPrefs.SetInt ("prezzoenergia", 500);
		}


		// A missing boots key leaves the boots as they are.
		if (PlayerPrefs.HasKey ("scarponi")) {
		// Enum.Parse throws if the stored string names no member of inizio.piedi.
		inizio.scarponi = (inizio.piedi) System.Enum.Parse (typeof (inizio.piedi), PlayerPrefs.GetString ("scarponi"));
		}

		if (PlayerPrefs.HasKey ("armacentrale")) {
			inizio.armacent = (inizio.armacentrale) System.Enum.Parse (typeof (inizio.armacentrale), PlayerPrefs.GetString ("armacentrale"));
		} else {
			// Stores "palla" but leaves inizio.armacent as it is in memory.
			PlayerPrefs.SetString ("armacentrale", "palla");
		}
	}
	public void attivacollisore(){
		this.corpo.attivacollisore ();
	}
	public void disattivacollisore(){
		this.corpo.disattivacollisore ();
	}
	public void disattivacollisore2(){
		this.corpo.disattivacollisore2 ();
	}
	/// <summary>
	/// piedinet calls this when a foot touches an object tagged nemici. It clears the action code
	/// and fires the unlock trigger.
	/// </summary>
	public void sbloccapiedi(){
		ani = 0;
		anim.SetTrigger ("sbloccapiede");
	}
}
