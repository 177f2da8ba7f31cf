/*
 * Leaves a wreck that is destroyed 22 seconds after Start; after 4 seconds its Rigidbody2D turns
 * kinematic, so physics stops moving it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class catapultarotta : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 22);
		StartCoroutine ("fermatremolio");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator fermatremolio ()
	{
		yield return new WaitForSeconds (4);
		gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;

	}
}
