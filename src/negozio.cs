/*
 * Runs a shop screen that spends the coin total held in the static class inizio on boots, central
 * weapons, a shield and energy upgrades, and equips items already owned. Start loads state from
 * PlayerPrefs through caricadati. The purchase methods change only memory; salva writes everything
 * back, and resettadati wipes PlayerPrefs, writes defaults and reloads the scene named inizio.
 * Ownership sits in private bools and in statics of inizio. Update calls controlloimmagini every
 * frame, and it rebuilds the buy buttons, item images and selection markers from that state, so a
 * marker that a purchase method switches can be switched again on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;


public class negozio : MonoBehaviour {

    /// <summary>
    /// Set in Start from the local address that Unity's legacy Network.player reports.
    /// </summary>
    static public string indirizzoip;
    /// <summary>
    /// giocamulty sets this to true, and nothing in this class sets it back to false.
    /// </summary>
    static public bool gioconet=false;
    public InputField nomegiocat;
    /// <summary>
    /// Shared player name. After caricadati it holds the stored name or "Guest", so Start can
    /// display it.
    /// </summary>
    public static string nomegiocatore;
    public Text tnomeattuale;
    /// <summary>
    /// Animator on the soldi text. The purchase methods fire its "comprato" and "nosoldi" triggers.
    /// </summary>
    private Animator anim;

    public Text soldi;

    public Text prezzoenergia;
    public Text energiagigante;
    /// <summary>
    /// Selection markers for the equipped boots and central weapon. resettastivali and resetta
    /// switch them to match inizio.scarponi and inizio.armacent.
    /// </summary>
    public GameObject selstiv2;
    public GameObject selstiv3;
    public GameObject selstiv4;
    public GameObject selpalla;
    public GameObject selghiaccio;
    public GameObject selpietra;
    public GameObject selsalto;

    /// <summary>
    /// Boot images. At most one is shown, for the equipped boots, and none when normali is
    /// equipped.
    /// </summary>
    public GameObject imstivali2;
    public GameObject imstivali3;
    public GameObject imstivali4;

    /// <summary>
    /// Shield image, which controlloimmagini switches on once inizio.scudoattivo is true.
    /// </summary>
    public GameObject imscudo;


    /// <summary>
    /// Buy buttons. controlloimmagini shows each one while its item is not owned.
    /// </summary>
    public GameObject buystivali2;
    public GameObject buystivali3;
    public GameObject buystivali4;
    public GameObject buyghiaccio;
    public GameObject buypietra;
    public GameObject buysupersalto;
    public GameObject buyscudo;

    /// <summary>
    /// Ownership flags, loaded from and saved to PlayerPrefs under keys with the same names. A
    /// purchase sets one to true in memory only.
    /// </summary>
    private bool bstivali2;
    private bool bstivali3;
    private bool bstivali4;
    private bool bghiaccio;
    private bool bpietra;
    private bool bsupersalto;
    private bool bscudo;

    /// <summary>
    /// Prices, read in caricadati or set there to defaults. The ice and super jump prices use the
    /// keys "pgrandine" and "psalto".
    /// </summary>
    private int pstivali2;
    private int pstivali3;
    private int pstivali4;
    private int pscudo;
    private int pghiaccio;
    private int ppietra;
    private int psupersalto;
	/// <summary>
	/// Unlock flags for other content. This class only loads, saves and resets them, under keys
	/// without the leading b (for example "arabo").
	/// </summary>
	static public bool btrampoli;

	static public bool barabo;
	static public bool bcammello;
	static public bool btronco;
	static public bool bcatapulta;
	static public bool btrampoliarabo;


	static public bool bsoldatoinverno;
	static public bool btrampoliinverno;
	static public bool bspartano;
	static public bool btrampolispartano;

    // Use this for initialization
    void Start()
    {
        // The Animator sits on the money text, so its triggers animate the coin display. It must
        // be set before any purchase method runs.
        anim = soldi.GetComponent<Animator>();
		indirizzoip = Network.player.ipAddress ;
        // Loading comes before the name is shown because caricadati is what fills nomegiocatore.
        caricadati();
        tnomeattuale.text = nomegiocatore.ToString();
    }

    // Update is called once per frame
    void Update()
    {        
        // Rebuilding the shop UI every frame keeps buttons and markers in step with state changed
        // by any method here.
        controlloimmagini();
        soldi.text = inizio.soldi.ToString();
        energiagigante.text = inizio.energiagigante.ToString();
        // Energy of 1000 or more shows "MAX" instead of the next price. Starting from the default
        // 100, that happens after nine purchases in energia.
        if (inizio.energiagigante < 1000)
        {
            prezzoenergia.text = inizio.prezzoenergia.ToString();
        }
        else
        {
            prezzoenergia.text = "MAX";
        }
    }

	public void giocamulty(){
		gioconet = true;
	}

    /// <summary>
    /// Copies the input field text into the static name and into PlayerPrefs, and leaves
    /// PlayerPrefs.Save to salva.
    /// </summary>
    public void cambianome()
    {
        nomegiocatore = nomegiocat.text.ToString();
		PlayerPrefs.SetString("nomegiocatore",nomegiocatore);
    }

    /// <summary>
    /// comprastivali3, comprastivali4, compraghiaccio, comprapietra and comprasalto follow this
    /// same pattern. An unowned item is bought only if soldi covers the price; it is then marked
    /// owned, paid for, equipped and announced with a coin sound and "comprato". With too little
    /// money, "nosoldi" fires and money and equipment stay unchanged. An owned item is simply
    /// re-equipped at no cost.
    /// </summary>
    public void comprastivali2()
    {
        if (!bstivali2)
        {
            // Example: with soldi 3500 and pstivali2 3000, the purchase goes through and leaves
            // 500. With soldi 2999, the else branch runs.
            if (inizio.soldi >= pstivali2)
            {
                bstivali2 = true;
                inizio.soldi -= pstivali2;
                AudioController.Play("coin");
                // Equipping before controlloimmagini lets resettastivali light the stivali2 image
                // and marker in that same call.
                inizio.scarponi = inizio.piedi.stivali2;
                controlloimmagini();
                selstiv2.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < pstivali2)
            {
                // This hides the marker only until the next Update, when resettastivali sets the
                // boot markers again from inizio.scarponi if it holds one of its four handled
                // values.
                selstiv2.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bstivali2)
        {
            // Owned boots are equipped again without any charge.
            inizio.scarponi = inizio.piedi.stivali2;
            controlloimmagini();
            selstiv2.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow as comprastivali2 for the third boots, at price pstivali3 (8000 by default).
    /// </summary>
    public void comprastivali3()
    {
        if (!bstivali3)
        {
            if (inizio.soldi >= pstivali3)
            {
                bstivali3 = true;
                inizio.soldi -= pstivali3;
                AudioController.Play("coin");
                inizio.scarponi = inizio.piedi.stivali3;
                controlloimmagini();
                selstiv3.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < pstivali3)
            {

                selstiv3.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bstivali3)
        {
            inizio.scarponi = inizio.piedi.stivali3;
            controlloimmagini();
            selstiv3.SetActive(true);
        }

    }

    /// <summary>
    /// Same flow for the fourth boots, at price pstivali4 (20000 by default).
    /// </summary>
    public void comprastivali4()
    {
        if (!bstivali4)
        {
            if (inizio.soldi >= pstivali4)
            {
                bstivali4 = true;
                inizio.soldi -= pstivali4;
                AudioController.Play("coin");
                inizio.scarponi = inizio.piedi.stivali4;
                controlloimmagini();
                selstiv4.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < pstivali4)
            {


                selstiv4.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bstivali4)
        {
            inizio.scarponi = inizio.piedi.stivali4;
            controlloimmagini();
            selstiv4.SetActive(true);
        }
    }

    /// <summary>
    /// The ball weapon has no ownership flag or price, so it can be equipped at any time for free.
    /// </summary>
    public void comprapalla()
    {
        inizio.armacent = inizio.armacentrale.palla;
        controlloimmagini();
        selpalla.SetActive(true);
    }

    /// <summary>
    /// Same flow as the boot purchases, but it sets the central weapon inizio.armacent. The price
    /// is pghiaccio, stored under "pgrandine" (3000 by default).
    /// </summary>
    public void compraghiaccio()
    {
        if (!bghiaccio)
        {
            if (inizio.soldi >= pghiaccio)
            {
                bghiaccio = true;
                inizio.soldi -= pghiaccio;
                AudioController.Play("coin");
                inizio.armacent = inizio.armacentrale.ghiaccio;
                controlloimmagini();
                selghiaccio.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < pghiaccio)
            {

                selghiaccio.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bghiaccio)
        {
            inizio.armacent = inizio.armacentrale.ghiaccio;
            controlloimmagini();
            selghiaccio.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow for the stone weapon, at price ppietra (10000 by default).
    /// </summary>
    public void comprapietra()
    {
        if (!bpietra)
        {
            if (inizio.soldi >= ppietra)
            {
                bpietra = true;
                inizio.soldi -= ppietra;
                AudioController.Play("coin");
                inizio.armacent = inizio.armacentrale.pietra;
                controlloimmagini();
                selpietra.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < ppietra)
            {

                selpietra.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bpietra)
        {
            inizio.armacent = inizio.armacentrale.pietra;
            controlloimmagini();
            selpietra.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow for the super jump, at price psupersalto, stored under "psalto" (5000 by default).
    /// </summary>
    public void comprasalto()
    {
        if (!bsupersalto)
        {
            if (inizio.soldi >= psupersalto)
            {
                bsupersalto = true;
                inizio.soldi -= psupersalto;
                AudioController.Play("coin");
                inizio.armacent = inizio.armacentrale.supersalto;
                controlloimmagini();
                selsalto.SetActive(true);
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < psupersalto)
            {

                selsalto.SetActive(false);
                anim.SetTrigger("nosoldi");

            }
        }
        else if (bsupersalto)
        {
            inizio.armacent = inizio.armacentrale.supersalto;
            controlloimmagini();
            selsalto.SetActive(true);
        }
    }

    /// <summary>
    /// Ownership of the shield is the static inizio.scudoattivo, not a private flag. Once it is
    /// true, this method does nothing, and there is no separate equip step.
    /// </summary>
    public void comprascudo()
    {
        if (!inizio.scudoattivo)
        {
            // pscudo is 4000 unless PlayerPrefs holds another value.
            if (inizio.soldi >= pscudo)
            {
                inizio.scudoattivo = true;
                inizio.soldi -= pscudo;
                AudioController.Play("coin");
                controlloimmagini();
                anim.SetTrigger("comprato");

            }
            else if (inizio.soldi < pscudo)
            {
                anim.SetTrigger("nosoldi");

            }
        }
    }

    /// <summary>
    /// Each buy button is shown exactly while its item is not owned. resettastivali or resetta runs
    /// before every button change, so the boot and weapon markers are always redrawn from
    /// inizio.scarponi and inizio.armacent, whatever a purchase method switched before.
    /// </summary>
    private void controlloimmagini()
    {
        if (!bstivali2)
        {   
            resettastivali();
            buystivali2.SetActive(true);
        }
        else
        {
            resettastivali();
            buystivali2.SetActive(false);
            
        }
        if (!bstivali3)
        {

            resettastivali();
            buystivali3.SetActive(true);
        }
        else
        {
            resettastivali();
            buystivali3.SetActive(false);

        }
        if (!bstivali4)
        {

            resettastivali();
            buystivali4.SetActive(true);
        }
        else
        {
            resettastivali();
            buystivali4.SetActive(false);
            
        }
        if (!bghiaccio)
        {

            resetta();
            buyghiaccio.SetActive(true);
        }
        else
        {
            resetta();
            buyghiaccio.SetActive(false);
            

        }
        if (!bpietra)
        {

            resetta();
            buypietra.SetActive(true);
        }
        else
        {  
            resetta();
            buypietra.SetActive(false);
            

        }
        if (!bsupersalto)
        {

            resetta();
            buysupersalto.SetActive(true);
        }
        else
        {
            resetta();
            buysupersalto.SetActive(false);
            

        }
        // imscudo is switched on here and is not touched anywhere else in this class.
        if (!inizio.scudoattivo)
        {
            buyscudo.SetActive(true);

        }
        else
        {
            buyscudo.SetActive(false);
            imscudo.SetActive(true);

            
        }
    }

    /// <summary>
    /// Shows the marker for the equipped central weapon and hides the other three. An armacent
    /// value outside these four leaves every marker as it was.
    /// </summary>
    private void resetta()
    {
        if (inizio.armacent == inizio.armacentrale.palla)
        {
            selpalla.SetActive(true);
            selpietra.SetActive(false);
            selghiaccio.SetActive(false);
            selsalto.SetActive(false);
        }
        else if (inizio.armacent == inizio.armacentrale.pietra)
        {
            selpalla.SetActive(false);
            selpietra.SetActive(true);
            selghiaccio.SetActive(false);
            selsalto.SetActive(false);
        }
        else if (inizio.armacent == inizio.armacentrale.ghiaccio)
        {
            selpalla.SetActive(false);
            selpietra.SetActive(false);
            selghiaccio.SetActive(true);
            selsalto.SetActive(false);
        }
        else if (inizio.armacent == inizio.armacentrale.supersalto)
        {
            selpalla.SetActive(false);
            selpietra.SetActive(false);
            selghiaccio.SetActive(false);
            selsalto.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the image and marker for the equipped boots and hides the rest. normali hides all six
    /// objects, and any other unhandled value changes nothing.
    /// </summary>
    private void resettastivali()
    {
        if (inizio.scarponi == inizio.piedi.normali)
        {
            imstivali2.SetActive(false);
            imstivali3.SetActive(false);
            imstivali4.SetActive(false);
            selstiv2.SetActive(false);
            selstiv3.SetActive(false);
            selstiv4.SetActive(false);
        }
        else if (inizio.scarponi == inizio.piedi.stivali2)
        {
            imstivali2.SetActive(true);
            imstivali3.SetActive(false);
            imstivali4.SetActive(false);
            selstiv2.SetActive(true);
            selstiv3.SetActive(false);
            selstiv4.SetActive(false);
        }
        else if (inizio.scarponi == inizio.piedi.stivali3)
        {

            imstivali2.SetActive(false);
            imstivali3.SetActive(true);
            imstivali4.SetActive(false);
            selstiv2.SetActive(false);
            selstiv3.SetActive(true);
            selstiv4.SetActive(false);
        }
        else if (inizio.scarponi == inizio.piedi.stivali4)
        {

            imstivali2.SetActive(false);
            imstivali3.SetActive(false);
            imstivali4.SetActive(true);
            selstiv2.SetActive(false);
            selstiv3.SetActive(false);
            selstiv4.SetActive(true);
        }
    }

    /// <summary>
    /// Each purchase costs the current prezzoenergia, adds 100 energy, counts one purchase in
    /// numvolteenergia and energiax, and then doubles the price. The counter check passes while the
    /// counter is 0 to 9, so ten purchases in all: from the default 500, prices run 500, 1000, 2000
    /// and so on up to 256000 for the tenth. Without enough money nothing happens, and unlike the
    /// item purchases no "nosoldi" trigger fires.
    /// </summary>
    public void energia()
    {
        if (inizio.soldi >= inizio.prezzoenergia)
        {
           if (inizio.numvolteenergia <= 9)
            {
                inizio.soldi -= inizio.prezzoenergia;
                inizio.energiagigante += 100;
                inizio.numvolteenergia++;

                inizio.energiax ++;

                AudioController.Play("coin");

                inizio.prezzoenergia *= 2;
            }
        }
        else if (inizio.soldi < inizio.prezzoenergia)
        {
        }
    }

    /// <summary>
    /// Writes the shop and player state to PlayerPrefs and flushes it with PlayerPrefs.Save.
    /// Booleans are stored as 1 or 0, the two enums by their member names, and liv0 and liv1 are
    /// always written as 1. Prices are not written here; they keep whatever caricadati or
    /// resettadati stored.
    /// </summary>
    public void salva()
    {
       
        PlayerPrefs.SetString("nomegiocatore", nomegiocatore);

        PlayerPrefs.SetInt("bstivali2", bstivali2 ? 1 : 0);
        PlayerPrefs.SetInt("bstivali3", bstivali3 ? 1 : 0);
        PlayerPrefs.SetInt("bstivali4", bstivali4 ? 1 : 0);
        PlayerPrefs.SetInt("bghiaccio", bghiaccio ? 1 : 0);
        PlayerPrefs.SetInt("bpietra", bpietra ? 1 : 0);
        PlayerPrefs.SetInt("bsupersalto", bsupersalto ? 1 : 0);
        PlayerPrefs.SetInt("bscudo", bscudo ? 1 : 0);
        PlayerPrefs.SetInt("scudoattivo", inizio.scudoattivo ? 1 : 0);
        // Stored as the enum member name, which caricadati turns back into a value with
        // Enum.Parse.
        PlayerPrefs.SetString("scarponi", inizio.scarponi.ToString());
        PlayerPrefs.SetString("armacentrale", inizio.armacent.ToString());
        PlayerPrefs.SetInt("energiax", inizio.energiax);
        PlayerPrefs.SetInt("uccisionitotali", inizio.uccisionitotali);
        PlayerPrefs.SetInt("soldi", inizio.soldi);
        PlayerPrefs.SetInt("prezzoenergia", inizio.prezzoenergia);
        PlayerPrefs.SetInt("numvolteenergia", inizio.numvolteenergia);
        PlayerPrefs.SetInt("diamanti", inizio.diamanti);
        PlayerPrefs.SetInt("potenzascarpe", inizio.potenzascarpe);
        PlayerPrefs.SetInt("potenzacentrale", inizio.potenzacentrale);
        PlayerPrefs.SetInt("energiagigante", inizio.energiagigante);
        PlayerPrefs.SetInt("liv0", 1);
        PlayerPrefs.SetInt("liv1", 1);
		PlayerPrefs.SetInt("arabo", barabo ? 1 : 0);
		PlayerPrefs.SetInt("cammello", bcammello ? 1 : 0);
		PlayerPrefs.SetInt("tronco", btronco ? 1 : 0);
		PlayerPrefs.SetInt("catapulta", bcatapulta ? 1 : 0);
		PlayerPrefs.SetInt("soldatoinverno", bsoldatoinverno ? 1 : 0);
		PlayerPrefs.SetInt("spartano", bspartano ? 1 : 0);
		PlayerPrefs.SetInt("trampoli", btrampoli ? 1 : 0);
		PlayerPrefs.SetInt("trampoliinverno", btrampoliinverno ? 1 : 0);
		PlayerPrefs.SetInt("trampolispartano", btrampolispartano ? 1 : 0);
		PlayerPrefs.SetInt("trampoliarabo", btrampoliarabo ? 1 : 0);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// For each key, an existing value is read into memory. A missing key is written from the
    /// current in-memory value or from a fixed default, so after the first run every key exists.
    /// Running it after resettadati resets the private ownership flags from the zeros written
    /// there, and the closing controlloimmagini makes the UI match what was loaded.
    /// </summary>
    public void caricadati()
    {
        if (PlayerPrefs.HasKey("scudoattivo"))
        {
            inizio.scudoattivo = PlayerPrefs.GetInt("scudoattivo") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("scudoattivo", inizio.scudoattivo ? 1 : 0);
        }

        if (PlayerPrefs.HasKey("nomegiocatore"))
        {
            nomegiocatore = PlayerPrefs.GetString("nomegiocatore");
        }
        else
        {
            // On a first run with no stored name, "Guest" is used and stored.
            string nome = "Guest";
            nomegiocatore = nome;
            PlayerPrefs.SetString("nomegiocatore", nome);
        }


        if (PlayerPrefs.HasKey("soldi"))
        {
            inizio.soldi = PlayerPrefs.GetInt("soldi");
            if (inizio.soldi < 0)
            {

                PlayerPrefs.SetInt("soldi", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("soldi", 0);
        }

        if (PlayerPrefs.HasKey("bstivali2"))
        {
            bstivali2 = PlayerPrefs.GetInt("bstivali2") == 1;
        }
        else
        {
            // With no stored flag, the current field value is stored, which is false on a fresh
            // instance.
            PlayerPrefs.SetInt("bstivali2", bstivali2 ? 1 : 0);
        }
        if (PlayerPrefs.HasKey("pstivali2"))
        {
            pstivali2 = PlayerPrefs.GetInt("pstivali2");
        }
        else
        {
            // Default prices are written here and again in resettadati under the same keys, so
            // both places must change together.
            pstivali2 = 3000;
            PlayerPrefs.SetInt("pstivali2", 3000);
        }

        if (PlayerPrefs.HasKey("bstivali3"))
        {
            bstivali3 = PlayerPrefs.GetInt("bstivali3") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bstivali3", bstivali3 ? 1 : 0);
        }
        if (PlayerPrefs.HasKey("pstivali3"))
        {
            pstivali3 = PlayerPrefs.GetInt("pstivali3");
        }
        else
        {
            pstivali3 = 8000;
            PlayerPrefs.SetInt("pstivali3", 8000);
        }

        if (PlayerPrefs.HasKey("bstivali4"))
        {
            bstivali4 = PlayerPrefs.GetInt("bstivali4") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bstivali4", bstivali4 ? 1 : 0);
        }
        if (PlayerPrefs.HasKey("pstivali4"))
        {
            pstivali4 = PlayerPrefs.GetInt("pstivali4");
        }
        else
        {
            pstivali4 = 20000;
            PlayerPrefs.SetInt("pstivali4", 20000);
        }

        if (PlayerPrefs.HasKey("bghiaccio"))
        {
            bghiaccio = PlayerPrefs.GetInt("bghiaccio") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bghiaccio", bghiaccio ? 1 : 0);
        }
        // The ice weapon price uses the key "pgrandine", whose name does not match the field.
        if (PlayerPrefs.HasKey("pgrandine"))
        {
            pghiaccio = PlayerPrefs.GetInt("pgrandine");
        }
        else
        {
            pghiaccio = 3000;
            PlayerPrefs.SetInt("pgrandine", 3000);
        }

        if (PlayerPrefs.HasKey("bpietra"))
        {
            bpietra = PlayerPrefs.GetInt("bpietra") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bpietra", bpietra ? 1 : 0);
        }
        if (PlayerPrefs.HasKey("ppietra"))
        {
            ppietra = PlayerPrefs.GetInt("ppietra");
        }
        else
        {
            ppietra = 10000;
            PlayerPrefs.SetInt("ppietra", 10000);
        }

        if (PlayerPrefs.HasKey("bsupersalto"))
        {
            bsupersalto = PlayerPrefs.GetInt("bsupersalto") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bsupersalto", bsupersalto ? 1 : 0);
        }
        // The super jump price uses the key "psalto".
        if (PlayerPrefs.HasKey("psalto"))
        {
            psupersalto = PlayerPrefs.GetInt("psalto");
        }
        else
        {
            psupersalto = 5000;
            PlayerPrefs.SetInt("psalto", 5000);
        }

        if (PlayerPrefs.HasKey("bscudo"))
        {
            bscudo = PlayerPrefs.GetInt("bscudo") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("bscudo", bscudo ? 1 : 0);
        }
        if (PlayerPrefs.HasKey("pscudo"))
        {
            pscudo = PlayerPrefs.GetInt("pscudo");
        }
        else
        {
            pscudo = 4000;
            PlayerPrefs.SetInt("pscudo", 4000);
        }

        if (PlayerPrefs.HasKey("scudoattivo"))
        {
            inizio.scudoattivo = PlayerPrefs.GetInt("scudoattivo") == 1;
        }
        else
        {
            PlayerPrefs.SetInt("scudoattivo", inizio.scudoattivo ? 1 : 0);
        }


        if (PlayerPrefs.HasKey("mortitotali"))
        {
            inizio.mortitotali = PlayerPrefs.GetInt("mortitotali");
            if (inizio.mortitotali < 0)
            {
                PlayerPrefs.SetInt("mortitotali", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("mortitotali", 0);
        }

        if (PlayerPrefs.HasKey("numvolteenergia"))
        {
            inizio.numvolteenergia = PlayerPrefs.GetInt("numvolteenergia");
            if (inizio.numvolteenergia < 0)
            {

                PlayerPrefs.SetInt("numvolteenergia", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("numvolteenergia", 0);
        }

        if (PlayerPrefs.HasKey("energiagigante"))
        {
            inizio.energiagigante = PlayerPrefs.GetInt("energiagigante");
            if (inizio.energiagigante < 100)
            {

                PlayerPrefs.SetInt("energiagigante", 100);
            }
        }
        else
        {
            // With no stored energy, the current in-memory energy of inizio is stored as it is.
            PlayerPrefs.SetInt("energiagigante", inizio.energiagigante);
        }
        if (PlayerPrefs.HasKey("prezzoenergia"))
        {

            inizio.prezzoenergia = PlayerPrefs.GetInt("prezzoenergia");
            if (inizio.prezzoenergia < 500)
            {

                PlayerPrefs.SetInt("prezzoenergia", 500);
            }
        }
        else
        {
            PlayerPrefs.SetInt("prezzoenergia", 500);
        }

        if (PlayerPrefs.HasKey("scarponi"))
        {
            // Enum.Parse throws ArgumentException if the stored string is not a member name of
            // inizio.piedi. This key must only ever hold names written by salva or the default
            // below.
            inizio.scarponi = (inizio.piedi)System.Enum.Parse(typeof(inizio.piedi), PlayerPrefs.GetString("scarponi"));
        }
        else
        {
            // A first run stores "normali" and leaves inizio.scarponi unchanged in memory.
            PlayerPrefs.SetString("scarponi", "normali");
        }

        if (PlayerPrefs.HasKey("armacentrale"))
        {
            // The same parse rule applies here to inizio.armacentrale.
            inizio.armacent = (inizio.armacentrale)System.Enum.Parse(typeof(inizio.armacentrale), PlayerPrefs.GetString("armacentrale"));
        }
        else
        {
            PlayerPrefs.SetString("armacentrale", "palla");
        }

		// The unlock flags load the same way: read the value if present, otherwise store the
		// current static value.
		if (PlayerPrefs.HasKey("trampoli"))
		{
			btrampoli = PlayerPrefs.GetInt("trampoli") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("trampoli", btrampoli ? 1 : 0);
		}

		if (PlayerPrefs.HasKey("arabo"))
		{
			barabo = PlayerPrefs.GetInt("arabo") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("arabo", barabo ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("trampoliarabo"))
		{
			btrampoliarabo = PlayerPrefs.GetInt("trampoliarabo") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("trampoliarabo", btrampoliarabo ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("cammello"))
		{
			bcammello = PlayerPrefs.GetInt("cammello") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("cammello", bcammello ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("tronco"))
		{
			btronco = PlayerPrefs.GetInt("tronco") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("tronco", btronco ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("catapulta"))
		{
			bcatapulta = PlayerPrefs.GetInt("catapulta") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("catapulta", bcatapulta ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("soldatoinverno"))
		{
			bsoldatoinverno = PlayerPrefs.GetInt("soldatoinverno") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("soldatoinverno", bsoldatoinverno ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("trampoliinverno"))
		{
			btrampoliinverno = PlayerPrefs.GetInt("trampoliinverno") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("trampoliinverno", btrampoliinverno ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("spartano"))
		{
			bspartano = PlayerPrefs.GetInt("spartano") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("spartano", bspartano ? 1 : 0);
		}
		if (PlayerPrefs.HasKey("trampolispartano"))
		{
			btrampolispartano = PlayerPrefs.GetInt("trampolispartano") == 1;
		}
		else
		{
			PlayerPrefs.SetInt("trampolispartano", btrampolispartano ? 1 : 0);
		}

        controlloimmagini();
    }

    /// <summary>
    /// Clears all PlayerPrefs and writes default values for the keys caricadati reads. It then
    /// resets the equipped boots and weapon, saves, reloads through caricadati so memory matches
    /// the new keys, refreshes the UI and loads the scene named inizio.
    /// </summary>
    public void resettadati()
    {

        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("arabo", 0);
		PlayerPrefs.SetInt("trampoli", 0);
		PlayerPrefs.SetInt("cammello", 0);
		PlayerPrefs.SetInt("trampoliarabo", 0);
		PlayerPrefs.SetInt("barabo", 0);
		PlayerPrefs.SetInt("tronco", 0);
		PlayerPrefs.SetInt("soldatoinverno", 0);
		PlayerPrefs.SetInt("catapulta", 0);
		PlayerPrefs.SetInt("trampoliinverno", 0);
		PlayerPrefs.SetInt("spartano", 0);
		PlayerPrefs.SetInt("trampolispartano", 0);
		PlayerPrefs.SetInt("soldi", 0);
        PlayerPrefs.SetInt("bstivali2", 0);
        PlayerPrefs.SetInt("bstivali3", 0);
        PlayerPrefs.SetInt("bstivali4", 0);
        PlayerPrefs.SetInt("bghiaccio", 0);
        PlayerPrefs.SetInt("bpietra", 0);
        PlayerPrefs.SetInt("bsupersalto", 0);
        PlayerPrefs.SetInt("bscudo", 0);
        PlayerPrefs.SetInt("scudoattivo", 0);
        // Runs once for each entry of inizio.levels, and not at all when that array is empty,
        // storing 0 under "liv" plus the index. liv0 and liv1 are then set back to 1. With five
        // levels the result is liv0=1, liv1=1 and liv2 to liv4=0.
        for (int i = 0; i <= inizio.levels.LongLength - 1; i++)
        {
            string liv = "liv" + i;

            if (PlayerPrefs.HasKey(liv))
            {
                PlayerPrefs.SetInt(liv, 0);
            }
            else
            {
                PlayerPrefs.SetInt(liv, 0);
            }


            PlayerPrefs.SetInt("liv0", 1);
            PlayerPrefs.SetInt("liv1", 1);

        }
        // Same default prices and keys as in caricadati.
        PlayerPrefs.SetInt("pstivali2", 3000);
        PlayerPrefs.SetInt("pstivali3", 8000);
        PlayerPrefs.SetInt("pstivali4", 20000);
        PlayerPrefs.SetInt("pgrandine", 3000);
        PlayerPrefs.SetInt("psalto", 5000);
        PlayerPrefs.SetInt("ppietra", 10000);
        PlayerPrefs.SetInt("pscudo", 4000);
        PlayerPrefs.SetInt("mortitotali", 0);
        PlayerPrefs.SetInt("numvolteenergia", 0);
        // Energy 100 and price 500 are the starting values energia sees once caricadati reloads
        // them.
        PlayerPrefs.SetInt("energiagigante", 100);
        PlayerPrefs.SetInt("soldi", 0);
        PlayerPrefs.SetInt("prezzoenergia", 500);
        PlayerPrefs.SetInt("potenzascarpe", 20);
        PlayerPrefs.SetInt("potenzacentrale", 40);


        PlayerPrefs.SetInt("scudoattivo", 0);

        // DeleteAll removed the scarponi and armacentrale keys, and nothing here rewrites them, so
        // caricadati only stores the default names. These two assignments are what reset the
        // equipped items in memory.
        inizio.armacent = inizio.armacentrale.palla;
        inizio.scarponi = inizio.piedi.normali;
        // Written again after the loop so that both levels stay unlocked even when inizio.levels
        // is empty.
        PlayerPrefs.SetInt("liv0", 1);
        PlayerPrefs.SetInt("liv1", 1);
        PlayerPrefs.Save();
        caricadati();
        controlloimmagini();
        Application.LoadLevel("inizio");
    }
}
