using UnityEngine;

public class collidercatapultanet : MonoBehaviour {

	public catapultanet nemico;
	
	// Use this for initialization
	void Start () {
	
	}
	void  Awake() {
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D col){
	if(col.gameObject.tag == "Player")
	{
	nemico.attacca1 = true;
	nemico.corri = false;
	} 
		
		
		
		
		
	
}
	void OnTriggerExit2D(Collider2D col)
{
		if(col.gameObject.tag == "Player")
		{
		// Only the attack flag is cleared; corri is left false, so the catapult keeps standing
		// until something else sets it.
		nemico.attacca1 = false;
	}
		
}

}
