/*
 * A flying enemy that crosses the screen at a fixed height with gravity off and destroys itself 33
 * s after Start. A qualifying trigger hit marks it morto. That freezes its horizontal flight,
 * turns gravity on so it falls, and pays money once.
 */
using UnityEngine;
using System.Collections;

public class corvonet : BeardedManStudios.Network.NetworkedMonoBehavior {
public float velocita=0.9f;
public GameObject gsoldimorte;
public GameObject sangue;
public bool destra;
private Animator anim;
private bool morto;



 void Start () {
        // With the default 0.9 this gives a speed between 0.03 and 0.9 units per frame at 60 fps.
        velocita=Random.Range(0.03f,velocita);
    	anim = GetComponent<Animator> ();
    	Destroy (gameObject,33);
    	gameObject.GetComponent<Rigidbody2D>().gravityScale=0;
    	AudioController.Play("uccello");
	}
	
	// Update is called once per frame
	void Update () {
if (!morto) {
     if (destra) {
      // y is pinned to 486 every frame, so nothing moves it vertically while it is alive.
      transform.position = new Vector2 (transform.position.x - velocita * 60 * Time.deltaTime, 486);
      }
    else if(!destra){
       transform.position = new Vector2 (transform.position.x + velocita * 60 * Time.deltaTime, 486);
    }
   }
   
   else
   {
   // Once dead, gravity 6 is written again every frame; the hit handlers have already set it.
   gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
   
   }
    
	}
	
	
	
	
  
	
	/// <summary>
	/// Alternates the height between 486 and 483 once a second, stepping velocita without frame
	/// scaling, and restarts itself by name. Once morto is set, the next run does nothing and the
	/// loop ends.
	/// </summary>
	private IEnumerator suegiu() {
	
	 if (!morto) {
     if (destra) {
      transform.position = new Vector2 (transform.position.x - velocita, 486);
      }
    else if(!destra){
       transform.position = new Vector2 (transform.position.x + velocita, 486);
    }
	yield return new WaitForSeconds(1);
	 if (destra) {
      transform.position = new Vector2 (transform.position.x - velocita, 483);
      }
    else if(!destra){
       transform.position = new Vector2 (transform.position.x + velocita, 483);
    }
	StartCoroutine ("suegiu");
}
    
	}
	
	
	/// <summary>
	/// Each death branch adds 10 money and sets morto, which stops the flight, lets gravity take
	/// over and ends the hits.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col) {
        // Keeps a falling bird from paying out again on later contacts.
        if (morto) return;
    
        if (col.tag== "Wall") {
        morto=true;
         if (sangue) {
   sangue= Instantiate(sangue, new Vector2(transform.position.x , transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
    }
       Rigidbody2D soldimorte =Instantiate((Object)gsoldimorte, new Vector2(transform.position.x , transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
       anim.SetTrigger("morto");
        gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
        AudioController.Play("Knock");
        inizio.soldi+=10;
       	
        }
        
         // The branches are not exclusive within one call, so a collider that matches two of them
         // pays 10 for each.
         if (col.name== "manopiegatasx" || col.name== "manopiegatadx" ) {
        morto=true;
        if (sangue) {
   sangue= Instantiate(sangue, new Vector2(transform.position.x , transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
    }
   
       Rigidbody2D soldimorte =Instantiate((Object)gsoldimorte, new Vector2(transform.position.x , transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
       anim.SetTrigger("morto");
       gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
        AudioController.Play("Knock");
        inizio.soldi+=10;
       	
        }
        
        if (col.tag== "palla") {
          morto=true;
        anim.SetTrigger("morto");
        if (sangue) {
   sangue= Instantiate(sangue, new Vector2(transform.position.x , transform.position.y-1), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
    }
        Rigidbody2D soldimorte =Instantiate((Object)gsoldimorte, new Vector2(transform.position.x , transform.position.y), Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
       gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
        AudioController.Play("Knock");

       	inizio.soldi+=10;
        
        }
       
       
       
       
	}
}
