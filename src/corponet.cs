/*
 * Passes hits on a body trigger to the netgioco it belongs to. Each trigger tag maps to a fixed
 * damage value, which is sent to gigante.colpito along with the same explosion sound. Other code
 * can switch the collider off through the disattivacollisore methods, and a coroutine turns it
 * back on after 0.25 s or 4.6 s. Hits during that window are not counted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BeardedManStudios.Network;

public class corponet : NetworkedMonoBehavior {


	public netgioco gigante;
	BoxCollider2D collisore;


	// Use this for initialization
	void Start () {

		collisore = GetComponent<BoxCollider2D>();
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each tag is tested by its own if, and a collider has one tag, so each contact deals one
	/// damage value. For example, a "tronco" trigger calls colpito(60). Colliders with any other
	/// tag do nothing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		

		if (col.tag == "Bullet") {
			
			gigante.colpito(6);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "lancia1") {

			gigante.colpito(12);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "spada1") {

			gigante.colpito(8);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "spada2") {

			gigante.colpito(17);

			AudioController.Play("rocketExplode");

		}

		if (col.tag == "ascia1") {

			gigante.colpito(5);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "tronco") {

			gigante.colpito(60);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "uomoproiettile") {

			gigante.colpito(40);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "bracciomummia") {

			gigante.colpito(45);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "spadaarabo") {

			gigante.colpito(26);

			AudioController.Play("rocketExplode");
			
		}

		if (col.tag == "spadasparta") {

			gigante.colpito (33);

			AudioController.Play ("rocketExplode");
			
		}

		if (col.tag == "braccioyeti") {

			gigante.colpito (55);

			AudioController.Play ("rocketExplode");
			
		}

		if (col.tag == "pallaneve") {

			gigante.colpito (25);

			AudioController.Play ("rocketExplode");
			
		}
	}

	public void attivacollisore(){
		collisore.enabled = true;
	}

	/// <summary>
	/// Turns the collider off for 0.25 s. Calling attivacollisore before then turns it back on
	/// early, and the coroutine still sets it on when its wait ends.
	/// </summary>
	public void disattivacollisore(){
		collisore.enabled = false;
		StartCoroutine ("riattiva");
	}

	IEnumerator riattiva(){

		yield return new WaitForSeconds (.25f);

		collisore.enabled = true;

	}

	public void suonopietra(){

		AudioController.Play ("boomboom");

	}

	/// <summary>
	/// Works like disattivacollisore but waits 4.6 s. If a 0.25 s coroutine is already running,
	/// that one turns the collider back on first.
	/// </summary>
	public void disattivacollisore2(){
		collisore.enabled = false;
		StartCoroutine ("riattiva2");
	}

	IEnumerator riattiva2(){

		yield return new WaitForSeconds (4.6f);

		collisore.enabled = true;

	}



}
