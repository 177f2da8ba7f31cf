/*
 * Runs one side's unit shop during a match, with five slots whose unit names come from saved
 * preferences and whose prices and icons come from fixed tables. Start reads the saved money and
 * slot names, fills both rows of buttons with icons and prices, then caches each slot's price and
 * the cheapest of them. The posizione methods turn a slot key into a unit name, let spawnora
 * charge the price and pick a prefab pair, and spawn over the network at one of two positions only
 * if that purchase succeeded. Update shows the money and, once it falls below the cheapest slot
 * price while no object tagged nemici remains, ends the match through morte after a one-second
 * recheck.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using BeardedManStudios.Network;

public class squadra : MonoBehaviour {

	/// <summary>
	/// Price of the unit in slot one, filled in Start by assegnaprezzi; prezzo2 to prezzo5 do the
	/// same for the other four slots.
	/// </summary>
	int prezzo1;
	int prezzo2;
	int prezzo3;
	int prezzo4;
	int prezzo5;
	/// <summary>
	/// Lowest of the five slot prices, set by prezzobasso; Update compares the money against it to
	/// decide when nothing more can be bought.
	/// </summary>
	private int prezzominore;

	/// <summary>
	/// Set by spawnora on every purchase attempt and read right after it by the posizione methods
	/// to decide whether to spawn; being static, it is shared by every instance of this class.
	/// </summary>
	public static bool pronto = false;
	/// <summary>
	/// Latches once morte has run, so repeated calls from the coroutines started by Update take
	/// effect only once.
	/// </summary>
	private bool morto = false;
	public entraserver entraserver;
    public Text soldipersi;
    public Text tsoldilivello;
    public GameObject sfondovittoria;
    public GameObject pannellomorte;
    public GameObject pannellovittoria;
    public GameObject pannellocomandi;

    public Text tsoldi;
	/// <summary>
	/// Current money; it is read from preferences in Start, reduced only by spawnora, and shown
	/// each frame in tsoldi.
	/// </summary>
	private int soldi;
	/// <summary>
	/// Spawn points: pos1 is used for the right-hand prefab by posizionedx, pos2 for the left-hand
	/// prefab by posizionesx.
	/// </summary>
	public GameObject pos1, pos2;
	/// <summary>
	/// Prefab last chosen by spawnora for the right-hand side; objectToSpawn2 holds the matching
	/// resource with the sx suffix.
	/// </summary>
	public GameObject objectToSpawn;
	public GameObject objectToSpawn2;
	//colonna1
	public Sprite iconacorvo;
	public Sprite iconacontadino;
	public Sprite iconacontadino2;
	public Sprite iconacavmagro;
	public Sprite iconacavlanciaspada;
	public Sprite iconacavlancia;
	public Sprite iconacavrosso;
	public Sprite iconatrampoli;
	//colonna2
	public Sprite iconaarabo;
	public Sprite iconacammello;
	public Sprite iconatrampoliarabo;
	public Sprite iconatronco;
	public Sprite iconacatapulta;
	//colonna3
	public Sprite iconacavinverno;
	public Sprite iconatrampoliinverno;
	public Sprite iconaspartano;
	public Sprite iconatrampolispartano;

	public Button tastounosx;
	public Button tastoduesx;
	public Button tastotresx;
	public Button tastoquattrosx;
	public Button tastocinquesx;

	public Button tastounodx;
	public Button tastoduedx;
	public Button tastotredx;
	public Button tastoquattrodx;
	public Button tastocinquedx;

	public Text prezzounosx;
	public Text prezzoduesx;
	public Text prezzotresx;
	public Text prezzoquattrosx;
	public Text prezzocinquesx;

	public Text prezzounodx;
	public Text prezzoduedx;
	public Text prezzotredx;
	public Text prezzoquattrodx;
	public Text prezzocinquedx;

    /// <summary>
    /// Scratch array for prezzobasso; the starting values are overwritten before they are ever
    /// read.
    /// </summary>
    int[] prezzi = new int[5] {1,2,3,4,5 };
    /// <summary>
    /// Unit price table; assegnaprezzi, assegnascheda and spawnora each look these up by the same
    /// unit names.
    /// </summary>
    int prezzocorvo = 10;
    int prezzocontadino = 15;
    int prezzocontadino2 = 20;
    int prezzocavmagro = 25;
    int prezzocavlanciaspada = 30;
    int prezzocavlancia = 30; 
    int prezzocavrosso = 50; 
    int prezzotrampoli = 60;
    int prezzoarabo = 50;
    int prezzocammello = 70;
    int prezzotrampoliarabo = 80;
    int prezzotronco = 100;
    int prezzocatapulta = 120;

    int prezzocavinverno = 110;
    int prezzotrampoliinverno = 130;
    int prezzospartano = 230;
    int prezzotrampolispartano = 200;

   /// <summary>
   /// Unit names held in the five slots, loaded by carica; being static, they are shared by all
   /// instances.
   /// </summary>
   public static string uno;
    public static string due;
    public static string tre;
    public static string quattro;
    public static string cinque;

    // Use this for initialization
    void Start () {
        // A missing key gives 0 from PlayerPrefs.GetInt, so a fresh install starts with no money.
        soldi=PlayerPrefs.GetInt("soldiscommessa");
	

       // With no socket, or one already connected, nothing is queued; only a socket that exists
       // but is not yet connected gets a handler that spawns the current objectToSpawn once the
       // connection comes up.
       if (NetworkingManager.Socket == null || NetworkingManager.Socket.Connected)
		   {
			pronto = false;
		}
		else
		{
			NetworkingManager.Instance.OwningNetWorker.connected += delegate
            {
				Networking.Instantiate(objectToSpawn, NetworkReceivers.AllBuffered, PlayerSpawned);
            };
		}


       // Slot names must be loaded before the buttons and prices below can be looked up by name.
       carica();
        // Sets the icon and price label on both the left and right button of each slot.
        assegnascheda(tastounosx,tastounodx,uno,prezzounosx, prezzounodx,prezzo1);
        assegnascheda(tastoduesx, tastoduedx, due, prezzoduesx, prezzoduedx,prezzo2);
        assegnascheda(tastotresx, tastotredx, tre,prezzotresx,prezzotredx,prezzo3);
        assegnascheda(tastoquattrosx, tastoquattrodx, quattro,prezzoquattrosx,prezzoquattrodx,prezzo4);
        assegnascheda(tastocinquesx, tastocinquedx, cinque,prezzocinquesx,prezzocinquedx,prezzo5);
        
        // Each slot price comes from its unit name; a name matching no table entry keeps the value
        // passed in.
        prezzo1 = assegnaprezzi(uno, prezzo1);
        prezzo2 = assegnaprezzi(due, prezzo2);
        prezzo3 = assegnaprezzi(tre, prezzo3);
        prezzo4 = assegnaprezzi(quattro, prezzo4);
        prezzo5 = assegnaprezzi(cinque, prezzo5);

        // Must run after the five prices are set, since it takes the minimum over them.
        prezzobasso();

    }
	
    /// <summary>
    /// Copies the five slot prices into prezzi and stores their minimum; with the default slots,
    /// for example, prices 10, 15, 20, 25 and 30 give a prezzominore of 10.
    /// </summary>
    private void prezzobasso()
    {
        prezzi[0] = prezzo1;
        prezzi[1] = prezzo2;
        prezzi[2] = prezzo3;
        prezzi[3] = prezzo4;
        prezzi[4] = prezzo5;
         prezzominore=Enumerable.Min(prezzi);

    }
	// Update is called once per frame
	void Update () {
		
        // Refreshed every frame so that deductions made by spawnora show at once.
        tsoldi.text = soldi.ToString();

        // Defeat check: the player cannot afford even the cheapest unit and has no object tagged
        // nemici left on the field.
        if (soldi < prezzominore && GameObject.FindGameObjectsWithTag("nemici").Length <=0)
        {
           
            // The coroutine recheck gives a unit that may still be spawning a second to appear
            // before defeat is declared.
            StartCoroutine("controllomorto");
        }

        

    }

    /// <summary>
    /// Waits one second and repeats the Update test, calling morte only if both conditions still
    /// hold.
    /// </summary>
    IEnumerator controllomorto()
    {
        
        yield return new WaitForSeconds(1);
        if (soldi < prezzominore && GameObject.FindGameObjectsWithTag("nemici").Length <= 0)
        {
            morte();
        }
    }
    /// <summary>
    /// Runs its body once, guarded by morto: it calls entraserver.vittoriaserv, passes 0 as the SFX
    /// category volume and hides the command panel.
    /// </summary>
    private void morte()
    {
        if (!morto)
        {
                morto = true;
            entraserver.vittoriaserv();
				AudioController.SetCategoryVolume("SFX", 0);
            pannellocomandi.SetActive(false);

        }
    }
	/// <summary>
	/// Loads the five slot names from preferences; for each missing key it first saves a default
	/// (corvo, contadino, contadino2, cavmagro, cavlanciaspada) and reads it back, so later loads
	/// find the key.
	/// </summary>
	private void carica()
    {
        bool haveKey = PlayerPrefs.HasKey("uno");
        //Checks for a key in the PlayerPrefs system so we don't get errors.
        if (haveKey)
        {//If the key is there, load it and display it.
            uno = PlayerPrefs.GetString("uno");
        }
        else
        {
            PlayerPrefs.SetString("uno", "corvo");
            uno =PlayerPrefs.GetString("uno") ;
        }

        haveKey = PlayerPrefs.HasKey("due");
        //Checks for a key in the PlayerPrefs system so we don't get errors.
        if (haveKey)
        {//If the key is there, load it and display it.
            due = PlayerPrefs.GetString("due");
        }
        else
        {
            PlayerPrefs.SetString("due", "contadino");
            due = PlayerPrefs.GetString("due");
        }

        haveKey = PlayerPrefs.HasKey("tre");
        //Checks for a key in the PlayerPrefs system so we don't get errors.
        if (haveKey)
        {//If the key is there, load it and display it.
            tre = PlayerPrefs.GetString("tre");
        }
        else
        {
            PlayerPrefs.SetString("tre", "contadino2");
            tre = PlayerPrefs.GetString("tre");
        }

        haveKey = PlayerPrefs.HasKey("quattro");
        //Checks for a key in the PlayerPrefs system so we don't get errors.
        if (haveKey)
        {   //If the key is there, load it and display it.
            quattro = PlayerPrefs.GetString("quattro");
        }
        else
        {
            PlayerPrefs.SetString("quattro", "cavmagro");
            quattro = PlayerPrefs.GetString("quattro");
        }


        haveKey = PlayerPrefs.HasKey("cinque");
        //Checks for a key in the PlayerPrefs system so we don't get errors.
        if (haveKey)
        {//If the key is there, load it and display it.
            cinque = PlayerPrefs.GetString("cinque");

        }
        else
        {
            PlayerPrefs.SetString("cinque", "cavlanciaspada");
            cinque = PlayerPrefs.GetString("cinque");
        }
    }


    /// <summary>
    /// Maps a unit name to its price from the table; if no name matches, it returns the prezzo
    /// argument unchanged.
    /// </summary>
    public int assegnaprezzi(string nome, int prezzo)
    {
            if(nome=="corvo")
            {
                prezzo = prezzocorvo;
            }
            else if (nome == "contadino")
            {
                prezzo = prezzocontadino;
            }
            else if(nome=="contadino2")
            {
                prezzo = prezzocontadino2;
            }
            else if (nome == "cavmagro")
            {
                prezzo = prezzocavmagro;
            }
            else if (nome == "cavlanciaspada")
            {
                prezzo = prezzocavlanciaspada;
            }
            else if (nome == "cavlancia")
            {
                prezzo = prezzocavlancia;
            }
            else if (nome == "cavrosso")
            {
                prezzo = prezzocavrosso;
            }
            else if(nome == "trampoli")
            {
                prezzo = prezzotrampoli;
            }
            else if (nome == "arabo")
            {
                prezzo = prezzoarabo;
            }
            else if(nome == "cammello")
            {
                prezzo = prezzocammello;
            }
            else if (nome == "trampoliarabo")
            {
                prezzo = prezzotrampoliarabo;
            }
            else if (nome == "tronco")
            {
                prezzo = prezzotronco;
            }
            else if(nome == "catapulta")
            {
                prezzo = prezzocatapulta;
            }
            else if (nome == "cavinverno")
            {
                prezzo = prezzocavinverno;
            }
            else if (nome=="trampoliinverno")
            {
                prezzo = prezzotrampoliinverno;
            }
            else if(nome == "spartano")
            {
                prezzo = prezzospartano;
            }
            else if (nome == "trampolispartano")
            {
                prezzo = prezzotrampolispartano;
            }

        return prezzo;
    }
	
	/// <summary>
	/// For a known unit name, writes its price into both labels and its icon into the Image of both
	/// buttons; an unknown name leaves them as they are.
	/// </summary>
	private void assegnascheda(Button tasto,Button tasto2, string nome,Text testosx, Text testodx, int prezzo)
	{
		
		if (nome=="corvo")
		{
            testosx.text = prezzocorvo.ToString();
            testodx.text = prezzocorvo.ToString();
            tasto.GetComponent<Image>().sprite = iconacorvo;
			tasto2.GetComponent<Image>().sprite = iconacorvo;
            prezzo = prezzocorvo;
		}
        else if (nome == "contadino")
        {
            testosx.text = prezzocontadino.ToString();
            testodx.text = prezzocontadino.ToString();
            tasto.GetComponent<Image>().sprite = iconacontadino;
			tasto2.GetComponent<Image>().sprite = iconacontadino;
            prezzo = prezzocontadino;
        }
        else if (nome == "contadino2")
        {
            testosx.text = prezzocontadino2.ToString();
            testodx.text = prezzocontadino2.ToString();
            tasto.GetComponent<Image>().sprite = iconacontadino2;
			tasto2.GetComponent<Image>().sprite = iconacontadino2;
            prezzo = prezzocontadino2;
        }
        else if (nome == "cavmagro")
        {
            testosx.text = prezzocavmagro.ToString();
            testodx.text = prezzocavmagro.ToString();
            tasto.GetComponent<Image>().sprite = iconacavmagro;
			tasto2.GetComponent<Image>().sprite = iconacavmagro;
            prezzo = prezzocavmagro;
        }
        else if (nome == "cavlanciaspada")
        {
            testosx.text = prezzocavlanciaspada.ToString();
            testodx.text = prezzocavlanciaspada.ToString();
            tasto.GetComponent<Image>().sprite = iconacavlanciaspada;
			tasto2.GetComponent<Image>().sprite = iconacavlanciaspada;
            prezzo = prezzocavlanciaspada;
        }
        else if (nome == "cavlancia")
        {
            testosx.text = prezzocavlancia.ToString();
            testodx.text = prezzocavlancia.ToString();
            tasto.GetComponent<Image>().sprite = iconacavlancia;
			tasto2.GetComponent<Image>().sprite = iconacavlancia;
            prezzo = prezzocavlancia;
        }
        else if (nome == "cavrosso")
        {
            testosx.text = prezzocavrosso.ToString();
            testodx.text = prezzocavrosso.ToString();
            tasto.GetComponent<Image>().sprite = iconacavrosso;
			tasto2.GetComponent<Image>().sprite = iconacavrosso;
            prezzo = prezzocavrosso;
        }
        else if (nome == "trampoli")
        {
            testosx.text = prezzotrampoli.ToString();
            testodx.text = prezzotrampoli.ToString();
            tasto.GetComponent<Image>().sprite = iconatrampoli;
			tasto2.GetComponent<Image>().sprite = iconatrampoli;
            prezzo = prezzotrampoli;
        }
        else if (nome == "arabo")
        {
            testosx.text = prezzoarabo.ToString();
            testodx.text = prezzoarabo.ToString();
            tasto.GetComponent<Image>().sprite = iconaarabo;
			tasto2.GetComponent<Image>().sprite = iconaarabo;
            prezzo = prezzotrampoliarabo;
        }
        else if (nome == "cammello")
        {
            testosx.text = prezzocammello.ToString();
            testodx.text = prezzocammello.ToString();
            tasto.GetComponent<Image>().sprite = iconacammello;
			tasto2.GetComponent<Image>().sprite = iconacammello;
            prezzo = prezzocammello;
        }
        else if (nome == "trampoliarabo")
        {
            testosx.text = prezzotrampoliarabo.ToString();
            testodx.text = prezzotrampoliarabo.ToString();
            tasto.GetComponent<Image>().sprite = iconatrampoliarabo;
			tasto2.GetComponent<Image>().sprite = iconatrampoliarabo;
            prezzo = prezzotrampoliarabo;
        }
        else if (nome == "tronco") {
            testosx.text = prezzotronco.ToString();
            testodx.text = prezzotronco.ToString();
            tasto.GetComponent<Image>().sprite = iconatronco;
			tasto2.GetComponent<Image>().sprite = iconatronco;
            prezzo = prezzotronco;
        }
        else if (nome == "catapulta")
        {
            testosx.text = prezzocatapulta.ToString();
            testodx.text = prezzocatapulta.ToString();
            tasto.GetComponent<Image>().sprite = iconacatapulta;
			tasto2.GetComponent<Image>().sprite = iconacatapulta;
            prezzo = prezzocatapulta;
        }
        else if (nome == "cavinverno")
        {
            testosx.text = prezzocavinverno.ToString();
            testodx.text = prezzocavinverno.ToString();
            tasto.GetComponent<Image>().sprite = iconacavinverno;
			tasto2.GetComponent<Image>().sprite = iconacavinverno;
            prezzo = prezzocavinverno;
        }
        else if (nome == "trampoliinverno")
        {
            testosx.text = prezzotrampoliinverno.ToString();
            testodx.text = prezzotrampoliinverno.ToString();
            tasto.GetComponent<Image>().sprite = iconatrampoliinverno;
			tasto2.GetComponent<Image>().sprite = iconatrampoliinverno;
            prezzo = prezzotrampoliinverno;
        }
        else if (nome == "spartano")
        {
            testosx.text = prezzospartano.ToString();
            testodx.text = prezzospartano.ToString();
            tasto.GetComponent<Image>().sprite = iconaspartano;
			tasto2.GetComponent<Image>().sprite = iconaspartano;
            prezzo = prezzospartano;
        }
        else if (nome == "trampolispartano")
        {
            testosx.text = prezzotrampolispartano.ToString();
            testodx.text = prezzotrampolispartano.ToString();
            tasto.GetComponent<Image>().sprite = iconatrampolispartano;
			tasto2.GetComponent<Image>().sprite = iconatrampolispartano;
            prezzo = prezzotrampolispartano;
        }
	}

	/// <summary>
	/// Handles a right-side button: the keys uno to cinque are replaced by the unit name saved in
	/// that slot, and any other string is passed on as a unit name.
	/// </summary>
	public void posizionedx(string nometasto)
	{
		if(nometasto=="uno")
		{
			nometasto=uno;
		}
		else if(nometasto=="due")
		{
			nometasto=due;
		}
		else if(nometasto=="tre")
		{
			nometasto=tre;
		}
		else if(nometasto=="quattro")
		{
			nometasto=quattro;
		}
		else if(nometasto=="cinque")
		{
			nometasto=cinque;
		}
		// Charges the unit's price and picks its prefabs, setting pronto to report whether the
		// purchase succeeded.
		spawnora(nometasto);
		
		// Moves the prefab itself to pos1 so that the networked copy appears there; if the
		// purchase failed, the previously chosen prefab is moved but not spawned.
		objectToSpawn.transform.position = pos1.transform.position;
        

		// Spawns only if spawnora just accepted the purchase.
		if(pronto)
			Networking.Instantiate(objectToSpawn, NetworkReceivers.AllBuffered, PlayerSpawned);

	}

	/// <summary>
	/// Left-side twin of posizionedx: it uses objectToSpawn2, the prefab with the sx suffix, and
	/// the pos2 spawn point.
	/// </summary>
	public void posizionesx(string nometasto)
    {
		if(nometasto=="uno")
		{
			nometasto=uno;
		}
		else if(nometasto=="due")
		{
			nometasto=due;
		}
		else if(nometasto=="tre")
		{
			nometasto=tre;
		}
		else if(nometasto=="quattro")
		{
			nometasto=quattro;
		}
		else if(nometasto=="cinque")
		{
			nometasto=cinque;
		}
		spawnora(nometasto);

		objectToSpawn2.transform.position = pos2.transform.position;

		if(pronto)
			Networking.Instantiate(objectToSpawn2, NetworkReceivers.AllBuffered, PlayerSpawned);

    }

	/// <summary>
	/// Buys one unit by name: if the money covers its price, it deducts the price, loads the
	/// right-hand prefab and its sx counterpart from Resources and sets pronto to true; otherwise
	/// pronto becomes false and the money and prefabs stay as they were.
	/// </summary>
	void spawnora(string nome)
	{
		if(nome=="corvo")
		{

			// The check allows spending down to exactly zero; with 40 money a corvo at 10 leaves
			// 30, and with 5 money the purchase is refused.
			if ((soldi - prezzocorvo) >= 0)
			{
				soldi = soldi - prezzocorvo;
				objectToSpawn = (GameObject)Resources.Load("corvo");
				objectToSpawn2 = (GameObject)Resources.Load("corvosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="contadino")
		{
			if ((soldi - prezzocontadino) >= 0)
			{
				soldi = soldi - prezzocontadino;
				objectToSpawn = (GameObject)Resources.Load("contadino");
				objectToSpawn2 = (GameObject)Resources.Load("contadinosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="contadino2")
		{
			if ((soldi - prezzocontadino2) >= 0)
			{
				soldi = soldi - prezzocontadino2;
				objectToSpawn = (GameObject)Resources.Load("contadino2");
				objectToSpawn2 = (GameObject)Resources.Load("contadino2sx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="cavmagro")
		{
			if ((soldi - prezzocavmagro) >= 0)
			{
				soldi = soldi - prezzocavmagro;
				// The resource names do not always match the unit names: cavmagro loads
				// cavalieremagro, and other units below do the same.
				objectToSpawn = (GameObject)Resources.Load("cavalieremagro");
				objectToSpawn2 = (GameObject)Resources.Load("cavalieremagrosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome =="cavlanciaspada")
		{
			if ((soldi - prezzocavlanciaspada) >= 0)
			{
				soldi = soldi - prezzocavlanciaspada;
				objectToSpawn = (GameObject)Resources.Load("cavlanciaspada");
				objectToSpawn2 = (GameObject)Resources.Load("cavlanciaspadasx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome == "cavlancia")
		{
			if ((soldi - prezzocavlancia) >= 0)
			{
				soldi = soldi - prezzocavlancia;
				objectToSpawn = (GameObject)Resources.Load("cavlancia");
				objectToSpawn2 = (GameObject)Resources.Load("cavlanciasx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome =="cavrosso")
		{
			if ((soldi - prezzocavrosso) >= 0)
			{
				soldi = soldi - prezzocavrosso;
				objectToSpawn = (GameObject)Resources.Load("cavrosso");
				objectToSpawn2 = (GameObject)Resources.Load("cavrossosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="trampoli")
		{
			if ((soldi - prezzotrampoli) >= 0)
			{
				soldi = soldi - prezzotrampoli;
				objectToSpawn = (GameObject)Resources.Load("trampoliere");
				objectToSpawn2 = (GameObject)Resources.Load("trampolieresx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="arabo")
		{
			if ((soldi - prezzoarabo) >= 0)
			{
				soldi = soldi - prezzoarabo;
				objectToSpawn = (GameObject)Resources.Load("arabo");
				objectToSpawn2 = (GameObject)Resources.Load("arabosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="cammello")
		{
			if ((soldi - prezzocammello) >= 0)
			{
				soldi = soldi - prezzocammello;
				objectToSpawn = (GameObject)Resources.Load("cammello");
				objectToSpawn2 = (GameObject)Resources.Load("cammellosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="trampoliarabo")
		{
			if ((soldi - prezzotrampoliarabo) >= 0)
			{
				soldi = soldi - prezzotrampoliarabo;
				objectToSpawn = (GameObject)Resources.Load("trampolierearabo");
				objectToSpawn2 = (GameObject)Resources.Load("trampolierearabosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="tronco")
		{
			if ((soldi - prezzotronco) >= 0)
			{
				soldi = soldi - prezzotronco;
				objectToSpawn = (GameObject)Resources.Load("tronco");
				objectToSpawn2 = (GameObject)Resources.Load("troncosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="catapulta")
		{
			if ((soldi - prezzocatapulta) >= 0)
			{
				soldi = soldi - prezzocatapulta;
				objectToSpawn = (GameObject)Resources.Load("catapulta");
				objectToSpawn2 = (GameObject)Resources.Load("catapultasx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="cavinverno")
		{
			if ((soldi - prezzocavinverno) >= 0)
			{
				soldi = soldi - prezzocavinverno;
				objectToSpawn = (GameObject)Resources.Load("soldatoinverno");
				objectToSpawn2 = (GameObject)Resources.Load("soldatoinvernosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="trampoliinverno")
		{
			if ((soldi - prezzotrampoliinverno) >= 0)
			{
				soldi = soldi - prezzotrampoliinverno;
				objectToSpawn = (GameObject)Resources.Load("trampoliereinverno");
				objectToSpawn2 = (GameObject)Resources.Load("trampoliereinvernosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="spartano")
		{
			if ((soldi - prezzospartano) >= 0)
			{
				soldi = soldi - prezzospartano;
				objectToSpawn = (GameObject)Resources.Load("spartano");
				objectToSpawn2 = (GameObject)Resources.Load("spartanosx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else if(nome=="trampolispartano")
		{
			if ((soldi - prezzotrampolispartano) >= 0)
			{
				soldi = soldi - prezzotrampolispartano;
				objectToSpawn = (GameObject)Resources.Load("trampolieresparta");
				objectToSpawn2 = (GameObject)Resources.Load("trampolierespartasx");
				pronto = true;
			}
            else
            {
                pronto = false;
            }
		}
		else
		{
			// An unknown name never spawns anything.
			pronto = false;
		}
	}

	/// <summary>
	/// Callback passed to every Networking.Instantiate call in this class; it does nothing with the
	/// spawned object.
	/// </summary>
	void PlayerSpawned(SimpleNetworkedMonoBehavior playerObject)
	{
	}
}
