using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Long-range trigger that starts the enemy's first attack.
/// </summary>
public class colliderdrago : MonoBehaviour
{
    public bool vicino;
    public enemy nemico;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("controlloattacco");
    }
    void Awake()
    {

    }
    IEnumerator controlloattacco()
    {
        yield return new WaitForSeconds(3f);
        // If attacca1 is still set 3 s after start, it is cleared once and walking resumes.
        if (nemico.attacca1 == true)
        {
            nemico.attacca1 = false;
            nemico.corri = true;
        }
    }
    // Update is called once per frame
    void Update()
    {


    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca1 = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca1 = false;
			nemico.corri = true;
        }

    }

}
