using UnityEngine;

/// <summary>
/// Snowball that moves horizontally and bursts on hitting the player or a wall.
/// </summary>
public class pallaneve: MonoBehaviour {
    
	private Animator anim;
    public GameObject explosion;

    public bool destra;
    public float velocita = 0.13f;
    

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // When destra is true, the ball moves toward negative x. The step is scaled by deltaTime,
        // so its speed does not depend on the frame rate.
        if (destra)
        {
            transform.position = new Vector2(transform.position.x - velocita * 60 * Time.deltaTime, transform.position.y);
        }
        else if (!destra)
        {
            transform.position = new Vector2(transform.position.x + velocita * 60 * Time.deltaTime, transform.position.y);

        }
	}


    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            anim.SetTrigger("distruzione");
            Quaternion rot = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
              Instantiate(explosion, transform.position, rot);
            AudioController.Play("Knock");
            // The 0.4 s delay lets the "distruzione" animation play. A wall hit destroys the ball
            // at once.
            Destroy(gameObject,0.4f);
        }
        if (col.tag == "Wall")
        {
            anim.SetTrigger("distruzione");
            Quaternion rot = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
            Instantiate(explosion, transform.position, rot);
            AudioController.Play("Knock");
            Destroy(gameObject);
        }
    }
}
