/*
 * Runs one level for the player's giant. Awake and Start size the health bar from
 * inizio.energiagigante, apply the equipped boots and central weapon, and set audio volumes.
 * Button handlers then turn presses into Animator triggers, lock the attack buttons, and let the
 * attivabottoni coroutine unlock them half a second later. Most shared state is held in inizio's
 * static fields (morti, soldi, livelloscelto, scudoattivo), which Update reads every frame to show
 * health and kills and to detect death or victory. When the level ends, finelivello reports
 * scores, saves progress and returns to the inizio scene after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class gioco : MonoBehaviour {
public  corpo corpo;
	public  GameObject newrecord;
	/// <summary>
	/// Set by mostranewrecord, so the new-record banner is activated at most once per level.
	/// </summary>
	bool recordmostrato;
	public GameObject generatoredx;
	public GameObject generatoresx;
		public  Slider energiacentrale;
		/// <summary>
		/// Start stores the coin balance at level start here, and sommasoldi then turns it into the
		/// coins earned during the level.
		/// </summary>
		int soldilivello;
		/// <summary>
		/// Display counter that contosoldi raises by one on each step until it equals soldilivello.
		/// </summary>
		int soldilivdazero;
	public Text tsoldilivello;
	public Text tsoldifinelivello;
	/// <summary>
	/// Guards sommasoldi and the start of contosoldi, because the victory branch in Update runs
	/// again on every frame after the target is reached.
	/// </summary>
	bool soldicontati;
	public  cielo cielo;
	public bool scudo=true;	
	/// <summary>
	/// Holds an Animator trigger name chosen by controllocentrale; centrale also compares it
	/// against fixed strings to pick sounds and coroutines.
	/// </summary>
	string tipocentrale;
	public GameObject scarpafortesx;
	public GameObject scarpafortedx;
	public GameObject scarpafortissimasx;
	public GameObject scarpafortissimadx;
	public GameObject stivali4sx;
	public GameObject stivali4dx;
	public GameObject reclame;
	public static bool vittoria=false;
	public  GameObject tastopausa;
	public  GameObject pannellocomandi;
	public  GameObject pausegame;
	public  GameObject pannellomorte;
	public  GameObject pannellovittoria;
	public GameObject sfondovittoria;
	/// <summary>
	/// Static, so other scripts can see whether the giant has died; Update and morte use it to
	/// start the death sequence only once.
	/// </summary>
	public static bool gigantemorto;
	public Button bdestra;
	public Button bsinistra;
	public  Button bdestramano;
	public Button bsinistramano;
	public Text totmorti;
	public Text textmorti;
	/// <summary>
	/// Current health, shared statically: Awake sets it to full, colpito lowers it, and Update
	/// copies it into barraenergia every frame.
	/// </summary>
	public static float energia;
	public Slider barraenergia;
	Animator anim;
	public GameObject scudofrontale;
	void Awake (){
			this.reclame=GameObject.Find("reclame");
		anim=GetComponent<Animator>();
		newrecord.SetActive(false);
			
			RectTransform rect= barraenergia.GetComponent<RectTransform> ();
			
			// The bar is half as wide as the maximum health, with integer division: 100 health
			// gives 100/2 = 50 units of width and 30 of height.
			rect.sizeDelta= new Vector2 (inizio.energiagigante/2, 30);
			barraenergia.maxValue=inizio.energiagigante;
	
		// Resets the shared kill count, so Update and finelivello only see kills from this level.
		inizio.morti=0;
		
	
	
		tastopausa.SetActive (true);
		pannellovittoria.SetActive (false);
		
		
		sfondovittoria.SetActive (false);
		
		gigantemorto=false;

		energia=inizio.energiagigante;
		
		
		pannellomorte.SetActive (false);
		AdTest.Instance.createIad ();
	}
			// Use this for initialization
			void Start () {
		
		// Music and SFX categories are set to either 0 or 80 from the saved toggles in inizio.
		if(!inizio.musica){
				AudioController.SetCategoryVolume("Music", 0);
		}
		else{
				AudioController.SetCategoryVolume("Music", 80);
		}
		
	if(!inizio.suoni){
				AudioController.SetCategoryVolume("SFX", 0);
		}
		else {
				AudioController.SetCategoryVolume("SFX", 80);
		}
		
		if(inizio.scudoattivo){
			scudofrontale.GetComponent<SpriteRenderer>().enabled=true;
		}
		else {scudofrontale.GetComponent<SpriteRenderer>().enabled=false;}
		inizio.menulivaperto=true;
		// Records the starting balance, which sommasoldi later subtracts from the balance at
		// victory.
		soldilivello=inizio.soldi;
			
			// controlloscarpe sets anim.speed, so it relies on anim already being fetched in
			// Awake.
			controlloscarpe();
			controllocentrale();
			
			
		vittoria=false;
			
		AdTest.Instance.createIad ();
			}
		
			
		/// <summary>
		/// Maps the equipped central weapon to its power and trigger name: palla 35 "usacatena",
		/// ghiaccio 50 "usaghiaccio", pietra 2500 "usaroccia", supersalto 1900 "usasalto".
		/// </summary>
		void controllocentrale(){
			if(inizio.armacent==inizio.armacentrale .palla ){
				
				inizio.potenzacentrale=35;
				tipocentrale="usacatena";
			}
			
			else if(inizio.armacent==inizio.armacentrale .ghiaccio ){
				inizio.potenzacentrale=50;
				tipocentrale = "usaghiaccio";
			}
			else if(inizio.armacent==inizio.armacentrale .pietra ){
				inizio.potenzacentrale=2500;
				tipocentrale = "usaroccia";
			}
			else if(inizio.armacent==inizio.armacentrale .supersalto ){
				inizio.potenzacentrale=1900;
				tipocentrale = "usasalto";
			}
		}
		/// <summary>
		/// Each boot tier sets a kick power and an animation speed, and shows one matching pair of
		/// boot objects (normali shows none): 13/1.1, 29/1.25, 65/1.4, 115/1.6.
		/// </summary>
		void controlloscarpe(){
			if(inizio.scarponi==inizio.piedi.normali){
				inizio.potenzascarpe=13;
				anim.speed=1.1f;
				scarpafortedx.SetActive(false);
					scarpafortesx.SetActive(false);
					scarpafortissimasx.SetActive(false);
					scarpafortissimadx.SetActive(false);
					stivali4sx.SetActive(false);
					stivali4dx.SetActive(false);
			}
			
			else if (inizio.scarponi==inizio.piedi.stivali2){
				inizio.potenzascarpe=29;
				anim.speed=1.25f;
				scarpafortedx.SetActive(true);
					scarpafortesx.SetActive(true);
					scarpafortissimasx.SetActive(false);
					scarpafortissimadx.SetActive(false);
					stivali4sx.SetActive(false);
					stivali4dx.SetActive(false);
			}
			else if(inizio.scarponi==inizio.piedi.stivali3){
				anim.speed=1.4f;
				inizio.potenzascarpe=65;
				scarpafortedx.SetActive(false);
					scarpafortesx.SetActive(false);
					scarpafortissimasx.SetActive(true);
					scarpafortissimadx.SetActive(true);
					stivali4sx.SetActive(false);
					stivali4dx.SetActive(false);
			
			}
			else if (inizio.scarponi==inizio.piedi.stivali4 ){
				anim.speed=1.6f;
				inizio.potenzascarpe=115;
					scarpafortedx.SetActive(false);
					scarpafortesx.SetActive(false);
					scarpafortissimasx.SetActive(false);
					scarpafortissimadx.SetActive(false);
					stivali4sx.SetActive(true);
					stivali4dx.SetActive(true);
			}
			
		}
		
			
			void Update(){
		barraenergia.value=energia;
		
		textmorti.text=inizio.morti.ToString();
		

		// Level 0 is the endless mode. It has no kill target, so the total shows ∞. The banner
		// appears once kills exceed both 5 and the saved best mortitotali.
		if(inizio.livelloscelto==0){
			totmorti.text = "∞";
			if(!recordmostrato && inizio.morti>5 && inizio.mortitotali<inizio.morti){
				mostranewrecord();
			}
		}
			else { totmorti.text = (inizio.uccisioni).ToString ();}
			
			// gigantemorto keeps morte from restarting its trigger and panel coroutine on every
			// frame while health stays at or below zero.
			if(energia<=0 && !gigantemorto){
			morte();
		}
			
			
			// Challenge levels are won when kills reach the target inizio.uccisioni. This branch
			// keeps running on every later frame, but only its coin step is guarded by
			// soldicontati.
			if(inizio.livelloscelto!=0){//modalita challenge
			
				if(inizio.morti>=inizio.uccisioni){
					pannellovittoria.SetActive (true);
					sfondovittoria.SetActive (true);
			
				generatoredx.SetActive(false);
				generatoresx.SetActive(false);
					
					AudioController.SetCategoryVolume("SFX", 0);
					
					pannellocomandi.SetActive(false);
					
					vittoria=true;
					// Unlocks the next level both in memory and in PlayerPrefs. For example,
					// winning level 3 writes liv4 = 1, which livello reads to enable that level's
					// button. The levels array has 51 slots, so the index can be at most 50.
					inizio.levels[inizio.livelloscelto+1]=1;
					string lev="liv"+(inizio.livelloscelto+1);
					PlayerPrefs.SetInt( lev, 1);
					anim.SetTrigger ("vittoria");
					if(soldicontati==false){sommasoldi();
						StartCoroutine("contosoldi");}
				}
			
			}
			}

 /// <summary>
 /// The subtraction turns soldilivello into the coins gained since Start, and the bonus of 100 ×
 /// level is added afterwards. Example: start 500, now 800, level 4 gives soldilivello 300 and
 /// inizio.soldi 1200.
 /// </summary>
 void sommasoldi(){
  if(!soldicontati){
		soldilivello=inizio.soldi-soldilivello;
		inizio.soldi+=100*inizio.livelloscelto;
		soldicontati=true;
	}
  }

/// <summary>
/// Counts up one coin per call and restarts itself by name. The wait is tiny, so this is about one
/// step per frame: 300 earned coins take about 300 frames. If soldilivello is zero or less, nothing
/// is shown.
/// </summary>
IEnumerator contosoldi(){
	if(soldilivdazero<soldilivello){
	yield return new WaitForSeconds(0.000001f);
	soldilivdazero+=1;
	tsoldilivello.text=soldilivdazero.ToString();
	tsoldifinelivello.text=(100*inizio.livelloscelto).ToString();
	StartCoroutine("contosoldi");
	
	}
}



	void morte(){
			// Set first, so the check in Update cannot call morte again on the next frame while
			// health stays at or below zero.
			gigantemorto=true;
			disattivacollisore2();
			anim.SetTrigger("morte");
			StartCoroutine("attivapanmorte");
			AudioController.SetCategoryVolume("SFX", 0);
	}
	
	IEnumerator attivapanmorte(){
			// The two-second wait lets the death animation play before the panel appears and the
			// enemy spawners are switched off.
			yield return new WaitForSeconds(2);
			pannellomorte.SetActive(true);
			pannellocomandi.SetActive(false);
			
			generatoredx.SetActive(false);
				generatoresx.SetActive(false);
	}
	
	
				
	/// <summary>
	/// The shield state picks the trigger variant. Only the two foot buttons are locked here, and
	/// the body collider is disabled through corpo while the kick plays.
	/// </summary>
	public void destra () {
		
			if(!inizio.scudoattivo){
				anim.SetTrigger ("destra");
			}
			else if(inizio.scudoattivo){
				anim.SetTrigger ("destrascudo");
			}
			bdestra.interactable=false;
			bsinistra.interactable=false;
			disattivacollisore();
			StartCoroutine ("attivabottoni");
	
		}
		
		/// <summary>
		/// Hand attacks lock all four buttons but leave the body collider untouched.
		/// </summary>
		public void destramano (){
	
			if(!inizio.scudoattivo){
				anim.SetTrigger ("destramano");
			}else if(inizio.scudoattivo){
				anim.SetTrigger ("destrascudomano");
			}
			bdestra.interactable=false;
			bsinistra.interactable=false;
			bdestramano.interactable=false;
			bsinistramano.interactable=false;
			StartCoroutine ("attivabottoni");
		}
		
		public void suonomano(){
			AudioController.Play("braccio");
		}
					
			public void suonoterra(){
				AudioController.Play("boom");
			}
		public void sinistra () {
	
			if(!inizio.scudoattivo){
				// CurrentAnimation is set only on the unshielded path.
				anim.SetInteger("CurrentAnimation", 1);
				anim.SetTrigger ("sinistra");
			}else if(inizio.scudoattivo){
				anim.SetTrigger ("sinistrascudo");
			}
			bdestra.interactable=false;
			bsinistra.interactable=false;
			disattivacollisore();
			StartCoroutine ("attivabottoni");
		}
		public void sinistramano () {
	
			if(!inizio.scudoattivo){
				anim.SetTrigger ("sinistramano");
			}
			else if(inizio.scudoattivo){
				anim.SetTrigger ("sinistrascudomano");
			}
			bdestra.interactable=false;
			bsinistra.interactable=false;
			bdestramano.interactable=false;
			bsinistramano.interactable=false;
			StartCoroutine ("attivabottoni");
		}
		
		/// <summary>
		/// Re-enables all four buttons whichever ones were locked. Foot, hand and central attacks
		/// all use it.
		/// </summary>
		IEnumerator attivabottoni () {
				yield return new WaitForSeconds(0.5f);
				bdestra.interactable=true;
				bsinistra.interactable=true;
				bdestramano.interactable=true;
				bsinistramano.interactable=true;
			}
			
			
	/// <summary>
	/// Started by name from centrale when tipocentrale is "usasalto"; the one-second delay times
	/// the sound after the jump trigger fires.
	/// </summary>
	IEnumerator usasalto () {
					yield return new WaitForSeconds(1);
					AudioController.Play ("boomboom");
				}
				
		/// <summary>
		/// Started for "usaroccia"; its sound comes 2.52 s after the trigger, and lanciaurlo adds
		/// another sound at 0.7 s.
		/// </summary>
		IEnumerator usaroccia () {
					yield return new WaitForSeconds(2.52f);
					AudioController.Play ("boom");
				}
				
		/// <summary>
		/// Fires only when the charge bar reads at least 1. It then plays the weapon's sound or
		/// coroutine, fires the trigger of the same name, locks the buttons, empties the bar and
		/// starts the recharge.
		/// </summary>
		public void centrale () {
			if(energiacentrale.value>=1){
				
				if(tipocentrale=="usacatena"){
					AudioController.Play ("Lancia");
				}
				if(tipocentrale=="usaroccia"){
					disattivacollisore2();
					StartCoroutine("usaroccia");
					StartCoroutine("lanciaurlo");
				}
				if(tipocentrale=="usasalto"){
					disattivacollisore2();
					StartCoroutine("usasalto");
				}
				
				if(tipocentrale=="usaghiaccio"){
					AudioController.Play ("grandine");
					cielo.lanciagrandine();

				}
					
				anim.SetTrigger(tipocentrale);
				
				bdestra.interactable=false;
			bsinistra.interactable=false;
			bdestramano.interactable=false;
			bsinistramano.interactable=false;
			StartCoroutine ("attivabottoni");
				
				energiacentrale.value=0;
				StartCoroutine("caricacentrale");
			}
			
		}
		
	IEnumerator lanciaurlo () {
				yield return new WaitForSeconds(0.7f);
				AudioController.Play ("urlo");
			}
		
		/// <summary>
		/// Adds 0.001 per step and restarts itself until the bar reaches 1. That is about a
		/// thousand steps, at most one per frame, so a full recharge takes around 17 s at 60 frames
		/// per second.
		/// </summary>
		IEnumerator caricacentrale () {
			yield return new WaitForSeconds(0.003f);
				energiacentrale.value=energiacentrale.value+0.001f;
				if(energiacentrale.value<1){
					StartCoroutine("caricacentrale");
				}
				
				
		}
		
		public void guardadestra () {
			anim.SetTrigger ("guardadestra");
		}
		
		public void guardasinistra () {
			anim.SetTrigger ("guardasinistra");
		}
		
		/// <summary>
		/// Lowers the shared health by the damage given. There is no lower bound, so the value can
		/// go negative; Update treats any value at or below 0 as death.
		/// </summary>
		public void colpito(int dolore) {
			anim.SetTrigger ("colpito");
			energia-=dolore;
			
			AudioController.Play ("Male1");
		}
		
		/// <summary>
		/// The flag clears itself after 0.35 s through disattivainanimazione; inanimazionefalse can
		/// clear it earlier.
		/// </summary>
		public void inanimazionetrue() {
			anim.SetBool ("inanimazione",true);
			StartCoroutine("disattivainanimazione");
		}
	public void inanimazionefalse() {
			anim.SetBool ("inanimazione",false);
		
		}
		
		IEnumerator disattivainanimazione () {
			yield return new WaitForSeconds(0.35f);
			anim.SetBool ("inanimazione",false);
		}
		
		
	
	
	
	
	/// <summary>
	/// The leaderboard gets the larger of the saved best and this level's kills, and only while
	/// signed in. Achievement reports are sent at 100% without that check, and each kill threshold
	/// has its own if, so 120 kills reports 10, 50 and 100.
	/// </summary>
	public void finelivello ()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Mathf.Max(inizio.mortitotali, inizio.morti), "LEADERBOARD_ID_KILLS", (bool success) => {
                // handle success or failure
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });

        }

        if (inizio.livelloscelto == 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL1", 100, (bool success) => { });

        }
        else if (inizio.livelloscelto == 5)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL5", 100, (bool success) => { });

        }
        else if (inizio.livelloscelto == 10)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL10", 100, (bool success) => { });


        }



        if (inizio.morti >= 10)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS10", 100, (bool success) => { });

        }

        if (inizio.morti >= 50)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS50", 100, (bool success) => { });

        }
        if (inizio.morti >= 100)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS100", 100, (bool success) => { });

        }

        if (inizio.morti >= 200)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS200", 100, (bool success) => { });

        }

        if (inizio.morti >= 500)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS500", 100, (bool success) => { });

        }

        if (inizio.morti >= 1000)
        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILLS1000", 100, (bool success) => { });

        }



        PlayerPrefs.SetInt("soldi", inizio.soldi);

        // The best kill count is saved only when this level beats it.
        if (inizio.mortitotali < inizio.morti)
        {
            inizio.mortitotali = inizio.morti;
            PlayerPrefs.SetInt("mortitotali", inizio.mortitotali);
        }
        StartCoroutine("liv");
    }


		/// <summary>
		/// After three seconds the level menu flag stays true except in endless mode; then an
		/// interstitial is shown and the inizio scene is loaded.
		/// </summary>
		IEnumerator liv(){
			
		yield return new WaitForSeconds(3);
		inizio.menulivaperto=true;
			if(inizio.livelloscelto==0){
				inizio.menulivaperto=false;
			}
			AdTest.Instance.DisplayInterstitial ();
			Application.LoadLevel("inizio");
		}
	
	
	
		/// <summary>
		/// For each setting, the saved value is loaded when its key exists; otherwise the key is
		/// seeded with the current or default value. Some keys are rewritten to a floor (0, 100 or
		/// 500) when the stored value is below it.
		/// </summary>
		public void caricadati(){
				
			bool keyExists = PlayerPrefs.HasKey ("soldi");
				if (keyExists) {
				
					
			inizio.soldi=PlayerPrefs.GetInt ("soldi");
			
			if (inizio.soldi<0){
					PlayerPrefs.SetInt( "soldi", 0);
					
				}
				}
				else PlayerPrefs.SetInt( "soldi", 0);
				
				
				
			//scudo attivato
			
			bool keyExists2 = PlayerPrefs.HasKey ("scudoattivo");
				if (keyExists2) {
			if(PlayerPrefs.GetInt ("scudoattivo")==1){
					inizio.scudoattivo=true;
				}
				else inizio.scudoattivo=false;
			}
				else	PlayerPrefs.SetInt( "scudoattivo", (inizio.scudoattivo ? 1 : 0));
				
				
				//mortitotali
				bool keyExists3= PlayerPrefs.HasKey ("mortitotali");
				if (keyExists3) {
					
				
			inizio.mortitotali=PlayerPrefs.GetInt ("mortitotali");
			
				if (inizio.mortitotali<0){
					PlayerPrefs.SetInt( "mortitotali", 0);
					
				}}else     PlayerPrefs.SetInt( "mortitotali", 0);
					
					
					
					//numero di volte aumenta energia
					bool keyExists5 = PlayerPrefs.HasKey ("numvolteenergia");
				if (keyExists5) {
					
				
			inizio.numvolteenergia=PlayerPrefs.GetInt ("numvolteenergia");
			
			if (inizio.numvolteenergia<0){
					PlayerPrefs.SetInt( "numvolteenergia", 0);
					
				}
				}
				else	PlayerPrefs.SetInt( "numvolteenergia", 0);
				
				
				//energia gigante
					bool keyExists6 = PlayerPrefs.HasKey ("energiagigante");
				if (keyExists6) {
					
				
			inizio.energiagigante=PlayerPrefs.GetInt ("energiagigante");
			
			if (inizio.energiagigante<100){
					PlayerPrefs.SetInt( "energiagigante",100);
					
				}
				
				}
				else	PlayerPrefs.SetInt( "energiagigante", inizio.energiagigante);
				
				
				
				//prezzo energia
					bool keyExists7 = PlayerPrefs.HasKey ("prezzoenergia");
				if (keyExists7) {
					
				
			inizio.prezzoenergia=PlayerPrefs.GetInt ("prezzoenergia");
			
			if (inizio.prezzoenergia<500){
					PlayerPrefs.SetInt( "prezzoenergia",500);
					
				}
				
				}
				else	PlayerPrefs.SetInt( "prezzoenergia", 500);
			//scarpe attuali
				if (PlayerPrefs.HasKey ("scarponi")) {
				// Enum.Parse throws an ArgumentException if the stored string is not a member name
				// of piedi; the same holds for armacentrale just below.
				inizio.scarponi=(inizio.piedi)Enum.Parse(typeof(inizio.piedi),PlayerPrefs.GetString("scarponi"));
				}
			bool keyExists8 = PlayerPrefs.HasKey ("armacentrale");
				if (keyExists8) {
					inizio.armacent=(inizio.armacentrale)Enum.Parse(typeof(inizio.armacentrale),PlayerPrefs.GetString("armacentrale"));
				}
				else{
					PlayerPrefs.SetString("armacentrale", inizio.armacentrale.palla.ToString());
				}
					
		}

		void mostranewrecord(){
			   newrecord.SetActive(true);
			    recordmostrato = true;
		}
		
	public void attivacollisore(){
	 corpo.attivacollisore();
	}
	public void disattivacollisore(){
	corpo.disattivacollisore();
	}
	/// <summary>
	/// Used by morte and by the rock and jump central attacks, forwarding to corpo like the two
	/// methods above.
	/// </summary>
	public void disattivacollisore2(){
	corpo.disattivacollisore2();
	}

	public void sbloccapiedi(){
		anim.SetTrigger("sbloccapiede");
	}
}
