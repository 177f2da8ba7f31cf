using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack trigger for the log enemy, using its second attack.
/// </summary>
public class collidertronco : MonoBehaviour
{
    public tronco nemico;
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
        // If the log attack is still set after 3 s, it is cleared once and walking resumes.
        if (nemico.attacca2 == true)
        {
            nemico.attacca2 = false;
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
            nemico.attacca2 = true;
			nemico.corri = false;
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
