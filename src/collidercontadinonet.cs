/*
 * Drives the attack state of the linked contadinonet from a trigger. Player overlap sets attacca1
 * and stops running, and exit reverses both; contadinonet's Update also forces corri back on
 * whenever attacca1 is false.
 */
using UnityEngine;
using System.Collections;

public class collidercontadinonet : MonoBehaviour {
 public contadinonet nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Runs once, 3 s after Start; afterwards only the exit handler clears attacca1.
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
