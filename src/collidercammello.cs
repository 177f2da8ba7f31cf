using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger on a camel enemy: stops it and starts the attack while the player is inside.
/// </summary>
public class collidercammello : MonoBehaviour
{
    public cammello1 nemico;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("controlloattacco");
    }
    void Awake()
    {

    }
    /// <summary>
    /// If attacca is still set after 3 s, it is cleared and the camel walks again, once only.
    /// </summary>
    IEnumerator controlloattacco()
    {
        yield return new WaitForSeconds(3f);
        if (nemico.attacca == true)
        {
            nemico.attacca = false;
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
            nemico.attacca = true;
            nemico.corri = false;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            nemico.attacca = false;
            nemico.corri = true;
        }
    }
}
