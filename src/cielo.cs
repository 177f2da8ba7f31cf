using UnityEngine;

/// <summary>
/// Sky that plays its hail animation on request.
/// </summary>
public class cielo : MonoBehaviour {
Animator anim;
	// Use this for initialization
	void Start () {
		anim= GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void lanciagrandine(){
		anim.SetTrigger("grandine");
	}
}
