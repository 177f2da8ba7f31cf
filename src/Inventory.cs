/*
 * Shows the inventory as text: HasChanged walks every child of slots, appends the name of each
 * Slot's item between " - " separators, skips empty slots, and writes the result to inventoryText;
 * Start runs it once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class Inventory : MonoBehaviour, IHasChanged {

	[SerializeField] Transform slots;
	[SerializeField] Text inventoryText;

	// Use this for initialization
	void Start () {
		HasChanged();
	}

	public void  HasChanged (){
		StringBuilder builder = new StringBuilder();
		builder.Append (" - ");
		foreach (Transform slotTransform in slots) {
						GameObject item = slotTransform.GetComponent <Slot> ().item;
						if (item) {
								builder.Append (item.name);
								builder.Append (" - ");
						}
				}
		inventoryText.text = builder.ToString();
	}
}
