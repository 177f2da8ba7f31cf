using UnityEngine;
using System.Collections;

/// <summary>
/// One-shot trigger. The first player entry starts the jump attack, then the box collider is
/// disabled, so it never fires again for this enemy.
/// </summary>
public class colliderspartanet : MonoBehaviour {
 private bool attaccato;
 public spartanonet nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Three seconds after Start, clears the sword attack if it is still set and resumes running.
/// </summary>
private IEnumerator controlloattacco() {
yield return new WaitForSeconds(3);
if (nemico.attaccaspada==true ) {
nemico.attaccaspada=false;
nemico.corri=true;
}


}
	
	// Update is called once per frame
	void Update () {
	
        	                    
	}

  void OnTriggerEnter2D(Collider2D col) {
     if (col.gameObject.tag == "Player" && !attaccato) {
     nemico.attaccasalta=true;
     attaccato=true;
     GetComponent<BoxCollider2D>().enabled=false;

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attaccasalta=false;
     nemico.corri=true; 
      }

     }
}
