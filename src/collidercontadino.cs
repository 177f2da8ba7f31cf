using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack trigger for the peasant enemy: stop and attack while the player stays inside.
/// </summary>
public class collidercontadino : MonoBehaviour
{
    public contadino nemico;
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
        // If the attack is still set after 3 s, the peasant goes back to walking; this runs once.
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
			nemico.corri = false;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca1 = false; nemico.corri = true;
        }

    }



}
