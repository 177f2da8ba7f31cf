/*
 * Moves a bird sideways along the fixed height y=486 with gravity off, and removes it 33 s after
 * Start whether or not it has died. A Wall-tagged collider, either bent-hand collider or a
 * palla-tagged one kills it: blood and a money object spawn, the death animation plays, gravity 6
 * makes it fall, and 10 is added to the shared inizio.soldi.
 */
using UnityEngine;
using System.Collections;

public class corvo : MonoBehaviour {
	
	
	public GameObject gsoldimorte;
	public GameObject sangue;
	public bool destra;
	Animator anim;
	public float velocita=0.9f;
	bool morto;
	// Use this for initialization
	void Start () {
		// With float arguments the top value is included, so the default 0.9 gives 0.03 to 0.9
		// units per 60 fps frame.
		velocita=Random.Range(0.03f,velocita);
		anim = GetComponent<Animator>();
		Destroy (gameObject,33f);
		gameObject.GetComponent<Rigidbody2D>().gravityScale=0;
		AudioController.Play("uccello");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!morto){
		if(destra){
				
		// Writing y each frame pins the bird to 486; once morto is set these writes stop and
		// gravity 6 takes over.
		transform.position= new Vector2(transform.position.x - velocita * 60 * Time.deltaTime , 486f);
		
		}else if(!destra){
		transform.position= new Vector2(transform.position.x + velocita * 60 * Time.deltaTime ,486f);
			
		}
		}else{
		gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
		}
        
       
  
	}
	IEnumerator suegiu(){
		
		if(!morto){
		if(destra){
				
		transform.position= new Vector2(transform.position.x - velocita , 486f);
		
		}else if(!destra){
		transform.position= new Vector2(transform.position.x + velocita ,486f);
			
		}
		yield return new WaitForSeconds(1f);
		if(destra){
				
		transform.position= new Vector2(transform.position.x - velocita , 483);
		
		}else if(!destra){
		transform.position= new Vector2(transform.position.x + velocita ,483f);
			
		}
		StartCoroutine("suegiu");
		}
	}
		
	/// <summary>
	/// A bird that is already dead (morto) takes no more hits.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(morto) return;
	
		// The three kill branches run the same steps; setting morto first also ends the movement
		// in Update.
		if(col.tag=="Wall"){
		morto=true;
	sangue=Instantiate(sangue, new Vector2(transform.position.x,transform.position.y-1) , Quaternion.Euler(new Vector3(0f,0f,0f))) as GameObject;
	
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte,new Vector2(transform.position.x,transform.position.y) , Quaternion.Euler(new Vector3(0f,0f,0f))) as Rigidbody2D;
		anim.SetTrigger("morto");
		gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
			AudioController.Play("Knock");
		inizio.soldi+=10;
		}
		
		if(col.name =="manopiegatasx"||col.name =="manopiegatadx"){
		morto=true;
		sangue=Instantiate(sangue, new Vector2(transform.position.x,transform.position.y-1) , Quaternion.Euler(new Vector3(0f,0f,0f))) as GameObject;
	
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte,new Vector2(transform.position.x,transform.position.y) , Quaternion.Euler(new Vector3(0f,0f,0f))) as Rigidbody2D;
		anim.SetTrigger("morto");
		gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
			AudioController.Play("Knock");
		inizio.soldi+=10;	
		}
		
		if(col.tag =="palla"){
		morto=true;
		anim.SetTrigger("morto");
			sangue=Instantiate(sangue, new Vector2(transform.position.x,transform.position.y-1) , Quaternion.Euler(new Vector3(0f,0f,0f))) as GameObject;
	
		Rigidbody2D soldimorte = Instantiate((Object)gsoldimorte,new Vector2(transform.position.x,transform.position.y) , Quaternion.Euler(new Vector3(0f,0f,0f))) as Rigidbody2D;
		gameObject.GetComponent<Rigidbody2D>().gravityScale=6;
			AudioController.Play("Knock");
		inizio.soldi+=10;
		}
	}
	
	
	
}
