/*
 * A trigger on a tronconet that spawns a small explosion when a Player-tagged collider enters. It
 * keeps attacca2 on and corri off during the overlap and reverses both on exit; it starts no
 * coroutine.
 */
using UnityEngine;

public class colltronconet : MonoBehaviour {
 public tronconet nemico;
 public GameObject explosionpiccola;
 public bool destra;
void Start () {
}

void Update () {
}

void OnTriggerEnter2D (Collider2D col) {
  
   if (col.gameObject.tag == "Player") {
        // With destra the explosion spawns at this object's position; otherwise it is shifted 3
        // units toward negative x.
        if (destra) {
   Instantiate(explosionpiccola, new Vector2(transform.position.x , transform.position.y), Quaternion.identity); 
        
   }
   else{
   Instantiate(explosionpiccola, new Vector2(transform.position.x-3 , transform.position.y), Quaternion.identity);
   }
   }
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
