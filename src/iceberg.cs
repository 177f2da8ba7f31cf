using UnityEngine;

/// <summary>
/// Picks the animation direction from the destra flag.
/// </summary>
public class iceberg : MonoBehaviour {
	Animator anim;
	public bool destra;
	void Awake () {
		anim=GetComponent<Animator>();	
	}
	// Use this for initialization
	void Start () {
		if(destra){anim.SetTrigger("iceberg");}
		else {anim.SetTrigger("icebergsx");}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
