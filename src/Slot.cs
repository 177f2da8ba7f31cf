using UnityEngine;

/// <summary>
/// An inventory slot: the item it holds is its first child, or none.
/// </summary>
public class Slot : MonoBehaviour {

	public GameObject item {
		get {
			if (transform.childCount > 0) return transform.GetChild (0).gameObject;
			return null;
		}
	}
}
