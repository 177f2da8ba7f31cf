/*
 * Sets up the networked player camera and its HUD. Start shows the sprite for the selected central
 * weapon, picks its code from inizio.armacent, and broadcasts the code through the vedicentrale
 * RPC. That RPC sets the shared inizio.potenzacentrale, which enemies subtract when hit. Once
 * pronto1 and pronto2 are both set, the owner hides the HUD and shows it again after a delay,
 * while other peers see the client panel. Update copies inizio.soldi into the money label.
 */
using UnityEngine;
using System.Collections;
using BeardedManStudios.Network;
using UnityEngine.UI; 


public class cameranet :  NetworkedMonoBehavior
{
	public bool pronto1;
	public bool pronto2;
	public GameObject objectToSpawn;
	public GameObject pos;
	public GameObject pannelloclient;
	string tipocentrale;
	
	/// <summary>
	/// Weapon codes: 8 palla, 9 ghiaccio, 10 pietra, 11 supersalto.
	/// </summary>
	[NetSync]
	private int itipocentrale;
	public GameObject tastocentrale;
	private Image centrale;
	public Sprite pietracetrale;
	public Sprite pallacentrale;
	public Sprite ghiacciocentrale;
	public Sprite saltocentrale;
	public Text soldi;
	public GameObject cameragui;
	private Vector3 poscamera;
	public GameObject nemico;
	bool attivazoom;
	
	Hashtable hashtable;
	
	
	
	
	// Use this for initialization
	void Start ()
	{
		

		pannelloclient.SetActive (false);
		
		centrale =  tastocentrale.GetComponent<Image>();

		if (inizio.armacent == inizio.armacentrale.ghiaccio)
		{
			centrale.sprite = ghiacciocentrale;
			itipocentrale = 9;
		}	
		else if (inizio.armacent == inizio.armacentrale.palla)
		{
			centrale.sprite = pallacentrale;
			itipocentrale = 8;	
		}
		else if (inizio.armacent == inizio.armacentrale.pietra)
		{
			centrale.sprite = pietracetrale;
			itipocentrale = 10;	
		}
		else if (inizio.armacent == inizio.armacentrale.supersalto)
		{
			centrale.sprite = saltocentrale;
			itipocentrale=11;
		}


		// NetworkReceivers.All includes this peer, so the sender also runs vedicentrale. If
		// armacent matched no branch, the code stays 0 and vedicentrale changes nothing.
		RPC ("vedicentrale", NetworkReceivers.All, itipocentrale);

		if (pronto1 == true && pronto2 == true) 
		{
			objectToSpawn.SetActive (true);
			if (IsOwner) {
				StartCoroutine ("attivagui");
				cameragui.SetActive (false);
				// Saved so nozoom can tween the camera back to this point.
				poscamera = gameObject.GetComponent<Camera>().transform.position; ;
			} 
			else 
			{
				
				pannelloclient.SetActive (true);
			}
		}
		


	}
	
	
	[BRPC]
	private void vedicentrale(int tipo) 
	{
		itipocentrale = tipo;
		if (itipocentrale == 8)
		{
			// Example: code 8 gives power 35, so a cammellonet at its default 1000 energia needs
			// 29 ball hits to reach 0 or below.
			inizio.potenzacentrale = 35;
			tipocentrale = "usacatena";
		}
		else if (itipocentrale == 9)
		{
			inizio.potenzacentrale = 40;
			tipocentrale = "usaghiaccio";
			itipocentrale = 9;
		}	
		else if (itipocentrale == 10)
		{
			inizio.potenzacentrale = 1800;
			tipocentrale = "usaroccia";
			itipocentrale = 10;
		}	
		else if (itipocentrale == 11)
		{
			inizio.potenzacentrale = 1500;
			tipocentrale = "usasalto";
			itipocentrale = 11;
		}	
	}
	
	// Update is called once per frame
	void Update ()
	{
		soldi.text = inizio.soldi.ToString ();

	}

	
	
	private void PlayerSpawned(SimpleNetworkedMonoBehavior playerObject)
	{
		// Log the message to the console
		Debug.Log("The player object " + playerObject.name + " has spawned at X: " + playerObject.transform.position.x + "Y: " + playerObject.transform.position.y + "Z: " + playerObject.transform.position.z);
	}

	IEnumerator nozoom() 
	{
		yield return new WaitForSeconds(2.2f);
		iTween.MoveTo(gameObject,poscamera, 4f);
		cameragui.SetActive (true);
		this.GetComponent<Camera>().orthographicSize = 14f;
		attivazoom=false;

	}

	IEnumerator attivagui() 
	{
		float val;
		// In a network game the HUD appears at once; otherwise it waits 4.2 seconds.
		if (negozio.gioconet == true) {
			val = 0;		
		} 
		else 
		{
			val = 4.2f;
		}
		yield return new WaitForSeconds(val);
		cameragui.SetActive (true);
		this.GetComponent<Camera>().orthographicSize = 14f;
		
	}
}
