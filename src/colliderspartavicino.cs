using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Close-range Spartan trigger: swaps the jump attack for the sword while the player is near.
/// </summary>
public class colliderspartavicino : MonoBehaviour
{
    public spartano nemico;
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
        // If the jump attack is still set after 3 s, it is cleared once.
        if (nemico.attaccasalta == true)
        {
            nemico.attaccasalta = false;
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
            nemico.attaccasalta = false;
            nemico.attaccaspada = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attaccaspada = false;
            nemico.corri = true;
        }

    }



}
