/*
 * Holds the game's global state as static fields, which the level scripts read and change, and
 * keeps a single instance alive across scene loads. On Start it activates the Google Play Games
 * platform and begins sign-in. It then marks levels 0 and 1 unlocked, sets the base powers, and
 * loads each other level's unlocked flag from its PlayerPrefs key.
 */
using UnityEngine;

public class inizio : MonoBehaviour {
		private string liv;
	/// <summary>
	/// Indexed by level number; 1 means unlocked, 0 locked. Slots 0 to 50.
	/// </summary>
	public static int[] levels= new int[51];
	public enum armacentrale {palla, ghiaccio, pietra, supersalto};
	public enum piedi {normali,stivali2, stivali3, stivali4};
	
	public static bool suoni=true;
	public static bool musica=true;
	public static bool maniattive=true;
	public static int energiax=1;
	
	public static bool menulivaperto = false;
	
	public static int soldi=0;
	
	public static int mortitotali;
	
	//valori per gioco
	public static int uccisioni;
	
	public static int uccisionitotali;
	
	public static int diamanti;
	
	public static int prezzoenergia=500;
	
	public static int numvolteenergia=0;
	
	public  static bool breclame=false;
	
	public static bool scudoattivo = false;
	
	public static int potenzascarpe;
	
	public static int potenzacentrale;
	
	public static int morti=0;
	
	public static int energiagigante=100;
	
	public static int livelloscelto;
	
	public static piedi scarponi=piedi.normali;
	
	public static armacentrale armacent=armacentrale.palla;
	public void Awake () {
		// The new copy is kept across scene loads, and if another instance already exists, this
		// newcomer destroys its own GameObject, leaving the first one in charge.
		DontDestroyOnLoad(this);
		if (FindObjectsOfType(GetType()).Length > 1) {
			Destroy(gameObject);
		}
		
	}
	
	// Use this for initialization
	void Start () {
    GooglePlayGames.PlayGamesPlatform.Activate();
	 Social.localUser.Authenticate((bool success) => {
     if(success)
    {
      Debug.Log("Login Sucess");
    }
    else
    {
      Debug.Log("Login failed");
    }
  }
);

	
				// Clears levels 2 to 50 so that caricaliv starts from locked before applying the
				// saved flags.
				for(int i=2;i <= levels.LongLength-1; i ++ )
				{
					levels[i]=0;   
				}
			
			
		levels[0]=1;
		levels[1]=1;
		
		
		
		potenzascarpe=20;
		potenzacentrale=40;
		
		caricaliv();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Reads liv2 to liv50 from PlayerPrefs and seeds any missing key with the in-memory 0.
	/// </summary>
	public void caricaliv(){




		for(int i=2;i <= levels.LongLength-1; i ++ )
					{
					liv= "liv" + i.ToString();
bool keyExists = PlayerPrefs.HasKey (liv);
if (keyExists) {
					
				levels[i]=PlayerPrefs.GetInt (liv);
				}
				else PlayerPrefs.SetInt( liv, levels[i]);
						
					}
		
		
	}
	
	/// <summary>
	/// Writes 1 to liv0–liv20 and to the listed keys, then adds 25000 to soldi in memory only; the
	/// levels array and the saved soldi key are not touched.
	/// </summary>
	public void addmoney(){
		
		PlayerPrefs.SetInt("liv0",1);
	PlayerPrefs.SetInt("liv1",1);
	PlayerPrefs.SetInt("liv2",1);
	PlayerPrefs.SetInt("liv3",1);
	PlayerPrefs.SetInt("liv4",1);
	PlayerPrefs.SetInt("liv5",1);
	PlayerPrefs.SetInt("liv6",1);
	PlayerPrefs.SetInt("liv7",1);
	PlayerPrefs.SetInt("liv8",1);
	PlayerPrefs.SetInt("liv9",1);
	PlayerPrefs.SetInt ("liv10",1);	
	PlayerPrefs.SetInt ("liv11",1);
	PlayerPrefs.SetInt ("liv12",1);
	PlayerPrefs.SetInt ("liv13",1);
	PlayerPrefs.SetInt ("liv14",1);
	PlayerPrefs.SetInt ("liv15",1);
	PlayerPrefs.SetInt ("liv16",1);
	PlayerPrefs.SetInt ("liv17",1);
	PlayerPrefs.SetInt ("liv18",1);
	PlayerPrefs.SetInt ("liv19",1);
	PlayerPrefs.SetInt ("liv20",1);
	PlayerPrefs.SetInt ("arabo",1);
	PlayerPrefs.SetInt ("trampoli",1);
	PlayerPrefs.SetInt ("cammello",1);
	PlayerPrefs.SetInt ("trampoliarabo",1);
	PlayerPrefs.SetInt ("barabo",1);
	PlayerPrefs.SetInt ("tronco",1);
	PlayerPrefs.SetInt ("soldatoinverno",1);
	PlayerPrefs.SetInt ("catapulta",1);
	PlayerPrefs.SetInt ("trampoliinverno",1);
	PlayerPrefs.SetInt ("spartano",1);
	PlayerPrefs.SetInt ("trampolispartano",1);
		
		soldi+=25000;
	}
}
