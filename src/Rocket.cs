/*
 * Removes a projectile after two seconds, or sooner: with a knock sound when it hits a wall, or
 * through a short delayed explosion when it touches the player.
 */
using UnityEngine;
using System.Collections;

public class Rocket : MonoBehaviour {

public GameObject explosion;

	void Start (){

		Destroy(gameObject,2.0f);
	}

	IEnumerator OnExplode() {

		yield return new WaitForSeconds(0.02f);

		Quaternion randomRotation = Quaternion.Euler(0f, 0f,Random.Range(0f,360f));

		Instantiate(explosion, transform.position, randomRotation);

		Destroy(gameObject);

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Wall"){

			AudioController.Play ("Knock");


						Destroy (gameObject);
				}

		if(col.tag == "Player")
		{StartCoroutine("OnExplode");}
	}
}
