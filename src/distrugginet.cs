using UnityEngine;

/// <summary>
/// Removes its networked object as soon as it starts.
/// </summary>
public class distrugginet : BeardedManStudios.Network.NetworkedMonoBehavior {

	// Use this for initialization
	void Start () {
	BeardedManStudios.Network.Networking.Destroy(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
