using UnityEngine;

/// <summary>
/// Shifts the object right by a fixed amount every frame, so the speed depends on frame rate.
/// </summary>
public class muovicielo : MonoBehaviour {
	public float valore=0.003f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = new Vector2(transform.position.x + valore, transform.position.y);

	}
}
