/*
 * Asks the linked enemy3net to attack on every physics step a Player-tagged collider overlaps this
 * trigger, and clears attacca1 on exit.
 */
using UnityEngine;
using System.Collections;

public class colliderdrago3net : MonoBehaviour {
 public enemy3net nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Runs once after 3 s and clears attacca1 without touching corri.
/// </summary>
private IEnumerator controlloattacco() {
yield return new WaitForSeconds(3);
if (nemico.attacca1==true ) {
nemico.attacca1=false;


}

 }
	
	// Update is called once per frame
	void Update () {
	
             
 
        	                    
	}

  void OnTriggerStay2D(Collider2D col) {
     if (col.gameObject.tag == "Player") {
     // Called on every physics step of overlap, not just once.
     nemico.attaccaora();
     

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attacca1=false;
    

      }

     }
}
