/*
 * Turns weapon hits on a body collider into damage on the linked gioco instance: each matching tag
 * calls gigante.colpito with its own amount, from 5 for ascia1 up to 55 for braccioyeti, and plays
 * the explosion sound. Other code can switch the collider off, and timers switch it back on.
 */
using UnityEngine;
using System.Collections;

public class corpo : MonoBehaviour {
	public gioco gigante;
	BoxCollider2D collisore;
	
	
	void Start () {
		
		collisore = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		/// <summary>
		/// Each tag is tested in its own if, and a collider has one tag, so at most one damage
		/// value applies per contact.
		/// </summary>
		void OnTriggerEnter2D(Collider2D col){
		if(col.tag=="Bullet"){
		gigante.colpito(6);
AudioController.Play("rocketExplode");}
if(col.tag=="lancia1"){
		gigante.colpito(12);
AudioController.Play("rocketExplode");}

if(col.tag=="spada1"){
		gigante.colpito(8);
AudioController.Play("rocketExplode");}	
if(col.tag=="spada2"){
		gigante.colpito(17);
AudioController.Play("rocketExplode");}

if(col.tag=="ascia1"){
		gigante.colpito(5);
AudioController.Play("rocketExplode");}

if(col.tag=="tronco"){
		gigante.colpito(45);
AudioController.Play("rocketExplode");}

		if(col.tag=="uomoproiettile"){
		gigante.colpito(35);
		AudioController.Play("rocketExplode");
		
					
		}	
		
				if(col.tag=="bracciomummia"){
		gigante.colpito(45);
		AudioController.Play("rocketExplode");
		
					
		}
		
		
		if(col.tag=="spadaarabo"){	
			gigante.colpito(25);
			AudioController.Play("rocketExplode");
		}
		
		
		if(col.tag=="spadasparta"){
		gigante.colpito(30);
AudioController.Play("rocketExplode");
		}
		if(col.tag=="braccioyeti"){	
			gigante.colpito(55);
			AudioController.Play("rocketExplode");
		}
			if(col.tag=="pallaneve"){	
			gigante.colpito(25);
			AudioController.Play("rocketExplode");
		
		}
		

		
		}
		
		

	public void attivacollisore(){
		
		collisore.enabled=true;
	}
	
		/// <summary>
		/// Pauses hits for 0.25 s. Each call starts its own timer, and whichever pending timer ends
		/// first re-enables the collider.
		/// </summary>
		public void disattivacollisore(){
		
		collisore.enabled=false;
		StartCoroutine("riattiva");
	}
	
		
	IEnumerator riattiva(){yield return new WaitForSeconds(0.25f);
	collisore.enabled=true;
	}
	
	
	public void suonopietra(){
	
	AudioController.Play("boomboom");
	}
	
	
		/// <summary>
		/// Same as above with a 4.6 s pause.
		/// </summary>
		public void disattivacollisore2(){
		
		collisore.enabled=false;
		StartCoroutine("riattiva2");
	}
	IEnumerator riattiva2(){yield return new WaitForSeconds(4.6f);
	collisore.enabled=true;}
	
}
