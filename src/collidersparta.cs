using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Long-range trigger for the Spartan jump attack; it fires only once.
/// </summary>
public class collidersparta : MonoBehaviour
{
    public spartano nemico;
    bool attaccato;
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
        // If the sword attack is still set after 3 s, it is cleared once.
        if (nemico.attaccaspada == true)
        {
            nemico.attaccaspada = false;
            nemico.corri = true;
        }
    }
    // Update is called once per frame
    void Update()
    {


    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && !attaccato)
        {
            nemico.attaccasalta = true; attaccato = true;
            // Switching off its own collider makes the jump a one-time event; the exit handler can
            // then still run as the trigger is left.
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attaccasalta = false;
            nemico.corri = true;
        }

    }



}
