/*
 * Sets the attack and walk flags of the linked cammellonet from a trigger. A Player inside starts
 * an attack and stops the walk, leaving reverses both, and a single check 3 s after Start clears
 * any attack still set.
 */
using UnityEngine;
using System.Collections;

public class collidercammellonet : MonoBehaviour {

	public cammellonet nemico;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("controlloattacco");
	}
	void  Awake() {
	}
	IEnumerator controlloattacco()
	{
	
	
		yield return new WaitForSeconds(3f);
	if(nemico.attacca == true){
		nemico.attacca = false;
		nemico.corri = true;
		} 
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D col){
	if(col.gameObject.tag == "Player")
	{
	nemico.attacca = true;
	nemico.corri = false;
	} 
		
		
		
		
		
	
}
	void OnTriggerExit2D(Collider2D col)
{
		if(col.gameObject.tag == "Player")
		{
nemico.attacca = false;
		nemico.corri = true;
	}
		
}

}
