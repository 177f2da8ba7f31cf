/*
 * Leaves a networked match. The owner tells the other peers to quit through the esciclient RPC and
 * then disconnects, while any other peer clears entraserver.clientingioco and disconnects on its
 * own. Both then load the inizio scene.
 */
using UnityEngine;
using BeardedManStudios;
using BeardedManStudios.Network;

public class tastoesci : NetworkedMonoBehavior
{
	
	// Use this for initialization
	public System.Action FinalCleanup;
	static NetWorker.BasicEvent vr;
	static NetWorker.BasicEvent vs;
	static NetWorker.BasicEvent vt;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void esci()
	{if(IsOwner)
		{Networking.PrimarySocket.disconnected += () => {};
			// Sent before Disconnect, because afterwards no connection is left to carry it.
			RPC("esciclient",NetworkReceivers.Others);
			Networking.Disconnect();
			Application.LoadLevel("inizio");}
		else
		{entraserver.clientingioco = false;
			Networking.PrimarySocket.disconnected += () => {};
			Networking.Disconnect();
			Application.LoadLevel("inizio");}
		}
	
	[BRPC] 
	public void esciclient(){entraserver.clientingioco = false;
		Networking.PrimarySocket.disconnected += () => {};
		Networking.Disconnect();
		Application.LoadLevel("inizio");}
	
}
