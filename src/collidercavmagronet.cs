/*
 * Links a child trigger to a cavmagronet. While a Player-tagged collider stays inside, attacca1 is
 * on and corri is off; when it leaves, both are reversed.
 */
using UnityEngine;
using System.Collections;

public class collidercavmagronet : MonoBehaviour {
 public cavmagronet nemico;




void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Started by name from Start, so the string must match this method's name. It runs once, 3 s after
/// Start, and drops a pending attack back to running.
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
