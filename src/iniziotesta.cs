using UnityEngine;

/// <summary>
/// Caches the Animator but never uses it.
/// </summary>
public class iniziotesta : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator>();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
