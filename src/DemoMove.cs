using UnityEngine;
using BeardedManStudios.Network;

/// <summary>
/// Test mover: only the owning client moves the object, at 5 units per second along each held arrow
/// key.
/// </summary>
public class DemoMove : NetworkedMonoBehavior
{	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Should just return if this player is not the owner of the object
		if(!IsOwner) return;
		
		// Move the object upwards
		if(Input.GetKey(KeyCode.UpArrow))
			transform.position += Vector3.up * 5 * Time.deltaTime;
		// Move the object down
		if(Input.GetKey(KeyCode.DownArrow))
			transform.position += Vector3.down * 5 * Time.deltaTime;
		// Move the object left
		if(Input.GetKey(KeyCode.LeftArrow))
			transform.position += Vector3.left * 5 * Time.deltaTime;
		// Move the object right
		if(Input.GetKey(KeyCode.RightArrow))
			transform.position += Vector3.right * 5 * Time.deltaTime;
	}
}
