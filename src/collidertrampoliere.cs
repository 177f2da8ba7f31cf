using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack trigger for the stilt walker, which starts its attack through attaccaora.
/// </summary>
public class collidertrampoliere : MonoBehaviour
{
    public trampoliere nemico;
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
        // If attacca1 is still set after 3 s, it is cleared once.
        if (nemico.attacca1 == true)
        {
            nemico.attacca1 = false;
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
            nemico.attaccaora();
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca1 = false;
        }

    }

}
