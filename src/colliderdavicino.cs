using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Close-range trigger that starts the enemy's second attack.
/// </summary>
public class colliderdavicino : MonoBehaviour
{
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
        // If attacca1 is still set after 3 s, it is cleared on enemy (attacca2 is left alone).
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
            // corri is left alone here, so enemy has to stop itself for attacca2.
            nemico.attacca2 = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca2 = false;
			nemico.corri = true;
        }

    }



}
