/*
 * Passes trigger contacts to the gioco assigned to gigante: any collider tagged nemici,
 * uomoproiettile or Bullet that enters this object's 2D trigger calls gigante.sbloccapiedi.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class piedi : MonoBehaviour {

    private Animator anim ;

	public gioco gigante;

    void Start () {
		anim = GetComponent<Animator> ();
	}

    void Update()
    {
        

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "nemici")
        {
		          gigante.sbloccapiedi();
        }

        if (col.tag == "uomoproiettile")
        {
            
            gigante.sbloccapiedi();
        }

       if (col.tag == "Bullet")
        {
           
            gigante.sbloccapiedi();
        }
    }
}
