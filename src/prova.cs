/*
 * Gives each player an ID and a randomly lowered health, both synced with callbacks that log them.
 * The server takes IDs from a static counter; a client owner asks the server by RPC, and the
 * server answers through ChangePlayerID.
 */
using UnityEngine;
using BeardedManStudios.Network;

public class prova : BeardedManStudios.Network.NetworkedMonoBehavior {
	
	[NetSync("HealthUpdated", NetworkCallers.Everyone)] public int Health = 100;
	[NetSync("PlayerIDUpdate", NetworkCallers.Everyone)] public int PlayerID = -1;
	
	public static int UniquePlayerID = 0;
	
	void Start()
	{
		if (!IsOwner)
			return;
		
		if (IsOwner)
		{
			Health -= Random.Range(0, 100);
		}
		
		if (Networking.PrimarySocket.IsServer) // This means you are the server
			PlayerID = UniquePlayerID++;
		else
			RPC("RequestPlayerID", NetworkReceivers.Server);
	}
	
	void HealthUpdated()
	{
		Debug.Log("Player health is updated to: " + Health);
	}
	
	[BRPC] void RequestPlayerID()
	{
		// Post-increment sends the current counter and then advances it: with the counter at 3
		// this client gets 3 and the next request gets 4.
		RPC("ChangePlayerID", OwningNetWorker, NetworkReceivers.OthersBuffered, UniquePlayerID++);
	}
	
	[BRPC] void ChangePlayerID(int id)
	{
		if (IsOwner)
		{
			Debug.Log("My Player ID has been updated by the server to: " + id);
			name = "Player_" + id;
			PlayerID = id;
		}
	}
	
	public void PlayerIDUpdate()
	{
		Debug.Log("Player ID: " + PlayerID);
		name = "Player_" + PlayerID;
	}
}
