/*
 * Holds the linked enemy2net in its first attack and stops its running while a Player-tagged
 * collider overlaps this trigger, then restores running on exit.
 */
using UnityEngine;
using System.Collections;

public class colliderdrago2net : MonoBehaviour {
 public enemy2net nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// A single check 3 s after Start, started by name, that clears a still-set attacca1 and resumes
/// running.
/// </summary>
private IEnumerator controlloattacco() {
yield return new WaitForSeconds(3);
if (nemico.attacca1==true ) {
nemico.attacca1=false;
nemico.corri=true;
}


}
	
	// Update is called once per frame
	void Update () {
	
             
 
        	                    
	}

  void OnTriggerStay2D(Collider2D col) {
     if (col.gameObject.tag == "Player") {
     nemico.attacca1=true;
     nemico.corri=false;

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attacca1=false;
     nemico.corri=true;
      }

     }
}
