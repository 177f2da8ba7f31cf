using UnityEngine;

public class colreclame : MonoBehaviour {
	public bool colpito;
	public GameObject collisore;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 /// <summary>
	 /// A left-leg kick marks the sign as hit and enables the linked collider.
	 /// </summary>
	 void OnTriggerEnter2D(Collider2D col) {
		 if(col.gameObject.name=="gambasx"){
			 colpito=true;
			 collisore.GetComponent<BoxCollider2D>().enabled = true;
		 }
	 }
}
