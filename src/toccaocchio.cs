using UnityEngine;

/// <summary>
/// Plays the "occhio" trigger on this object's Animator.
/// </summary>
public class toccaocchio : MonoBehaviour {

    Animator anim;

	// Use this for initialization
	void Start () {
        anim=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Requires Start to have run first, since anim is assigned there.
    /// </summary>
    public void toccaocchi()
    {
        anim.SetTrigger("occhio");
    }
}
