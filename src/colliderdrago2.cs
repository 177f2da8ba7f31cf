using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack trigger for enemy2: stop and attack while the player stays inside.
/// </summary>
public class colliderdrago2 : MonoBehaviour
{
    public enemy2 nemico;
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
        // If attacca1 is still set after 3 s, it is cleared once and enemy2 walks again.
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
            nemico.attacca1 = false;
			nemico.corri = true;
        }

    }

}
