/*
 * While a Player-tagged collider stays in this trigger, it sets attacca1 on the linked catapulta
 * and stops it walking. On exit it clears attacca1 only, leaving corri false.
 */
using UnityEngine;

public class collidercatapulta : MonoBehaviour
{
    public catapulta nemico;
    // Use this for initialization
    void Start()
    {

    }
    void Awake()
    {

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
            
        }


    }



}
