/*
 * Sets the linked enemynet's attacca1 while a Player-tagged collider overlaps this trigger and
 * clears it on exit, restoring running.
 */
using UnityEngine;
using System.Collections;

public class colliderdragonet : MonoBehaviour {
public bool vicino;
 public enemynet nemico;
void Start () {

StartCoroutine ("controlloattacco");
}

void Awake () {


	}


/// <summary>
/// One check, 3 s after Start, that clears attacca1 and resumes running.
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
     // Only attacca1 is set here; corri is left to the enemy's own code until exit.
     nemico.attacca1=true;
     
     }
   
     }


     void OnTriggerExit2D(Collider2D col) {
      if (col.gameObject.tag == "Player") {
     nemico.attacca1=false;
     nemico.corri=true;
      }

     }
}
