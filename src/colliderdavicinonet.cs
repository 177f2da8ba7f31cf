/*
 * Switches the linked enemynet's attacca2 on while a Player-tagged collider overlaps this trigger.
 * On exit it clears attacca2 and resumes running.
 */
using UnityEngine;
using System.Collections;

public class colliderdavicinonet : MonoBehaviour {
public enemynet nemico;

void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// Runs once, 3 s after Start. It clears attacca1 and sets corri, not the attacca2 flag the
/// handlers use.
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
     // corri is left as it is during overlap and only set on exit.
     nemico.attacca2=true;
    

     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attacca2=false;
     nemico.corri=true;
      }

     }
}
