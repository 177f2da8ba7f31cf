using UnityEngine;
using System.Collections;

public class collidertrampolierenet : MonoBehaviour {
 public trampolierenet nemico;
void Start () {

StartCoroutine ("controlloattacco");
}


private IEnumerator controlloattacco() {
yield return new WaitForSeconds(2.5f);
if (nemico.attacca1==true ) {
nemico.attacca1=false;


}

 }
	
	// Update is called once per frame
	void Update () {
	

	}
    
    /// <summary>
    /// Calls attaccaora every physics step of overlap. There is no exit handler, so only the 2.5 s
    /// coroutine clears attacca1, once, if it is set.
    /// </summary>
    void OnTriggerStay2D(Collider2D col) {
     if (col.gameObject.tag == "Player") {
     nemico.attaccaora();
     

     }
   
     }



}
