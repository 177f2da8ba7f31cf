/*
 * Scene tower that removes itself on Awake when inizio.livelloscelto is below 3. Any trigger entry
 * sets rocciato and plays the trema trigger, and colliders tagged colterra sometimes spawn an
 * explosion above it. While rocciato is set, OnExplode spawns a delayed explosion and restarts
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class torre : MonoBehaviour {

    Animator anim;

    bool rocciato;
    public GameObject explosion;
    

	// Use this for initialization
	void Awake () {
		if(inizio.livelloscelto<3)
        {
            Destroy(this.gameObject);
        }
	}

	void Start()
    {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

	}

    IEnumerator OnExplode()
    {
        if (rocciato)
        {
            yield return new WaitForSeconds(0.1f);

            Quaternion randomRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
            Instantiate(explosion, new Vector2(this.transform.position.x, this.transform.position.y + 12f), randomRotation);
            // The restarted coroutine stops at its wait; this one then clears rocciato, so the
            // chain stops unless a new trigger entry sets the flag again.
            StartCoroutine("OnExplode");
        }
        rocciato = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        rocciato = true;
        anim.SetTrigger("trema");

        if(col.tag=="colterra")
        {
            // The integer range gives 0 to 9, so values 6 to 9 explode, a 4 in 10 chance.
            int puoexpl = Random.Range(0, 10);
            if (puoexpl > 5)
            {

                Quaternion randomRotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
                Instantiate(explosion, new Vector2(this.transform.position.x, this.transform.position.y + 10f), randomRotation);

            }

        }

    }
}
