using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger zone near a spartanonet enemy. While the player stays inside, it swaps the jump attack
/// for the sword attack, and leaving resumes running.
/// </summary>
public class colliderspartavicinonet : MonoBehaviour {
 public spartanonet nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Runs once, three seconds after Start, and clears the jump attack if it is still set, so the
/// enemy goes back to running.
/// </summary>
private IEnumerator controlloattacco() {
yield return new WaitForSeconds(3);
if (nemico.attaccasalta==true ) {
nemico.attaccasalta=false;
nemico.corri=true;
}


}
	
	// Update is called once per frame
	void Update () {
	
             
 
        	                    
	}

  void OnTriggerStay2D(Collider2D col) {
     if (col.gameObject.tag == "Player") {
     nemico.attaccasalta=false;
     nemico.attaccaspada=true; 

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attaccaspada=false;
     nemico.corri=true; 
      }

     }
}
