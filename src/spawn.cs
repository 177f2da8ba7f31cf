/*
 * Spawns networked player objects. posizionedx and posizionesx move their prefab to a marker and
 * instantiate it across the network. When the socket is not yet connected, Start delays a spawn
 * until it connects.
 */
using UnityEngine;
using BeardedManStudios;
using BeardedManStudios.Network;

public class spawn : MonoBehaviour {
	bool pronto;
	public GameObject objectToSpawn;
	public GameObject objectToSpawn2;
	public GameObject pos1;
	public GameObject pos2;
	// Use this for initialization
	void Start () 
	{if (NetworkingManager.Socket == null || NetworkingManager.Socket.Connected) 
		{pronto = true;} 
		else {NetworkingManager.Instance.OwningNetWorker.connected += () => {
	Networking.Instantiate(objectToSpawn, NetworkReceivers.AllBuffered, PlayerSpawned);};}}
		
	void PlayerSpawned(SimpleNetworkedMonoBehavior playerObject)
	{Debug.Log("The player object " + playerObject.name + " has spawned at X: " + playerObject.transform.position.x + "Y: " + 
		playerObject.transform.position.y + "Z: " +  playerObject.transform.position.z);}

	public void posizionedx()
	{objectToSpawn.transform.position = pos1.transform.position;
	Networking.Instantiate(objectToSpawn, NetworkReceivers.AllBuffered, PlayerSpawned);}

	public void posizionesx()
	{objectToSpawn2.transform.position = pos2.transform.position;
	Networking.Instantiate(objectToSpawn2, NetworkReceivers.AllBuffered, PlayerSpawned);}

}
