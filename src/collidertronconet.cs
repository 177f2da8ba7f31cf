/*
 * Sets attacca2 on the linked tronconet and stops its running while a Player-tagged collider
 * overlaps this trigger, reversing both on exit.
 */
using UnityEngine;
using System.Collections;

public class collidertronconet : MonoBehaviour {
 public tronconet nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Runs once, 3 s after Start, clearing attacca2 if it is still set.
/// </summary>
private IEnumerator controlloattacco() {
yield return new WaitForSeconds(3);
if (nemico.attacca2==true ) {
nemico.attacca2=false;
nemico.corri=true;
}


}
	
	// Update is called once per frame
	void Update () {
	
        	                    
	}

  void OnTriggerStay2D(Collider2D col) {
     if (col.gameObject.tag == "Player") {
     nemico.attacca2=true;
     nemico.corri=false;

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attacca2=false;
     nemico.corri=true;
      }

     }
}
