/*
 * Damages the linked mostro1 whenever this trigger is entered. It always spawns the hit effect at
 * poseffetto, then checks the other collider's name and tag, and for each match calls colpito and
 * subtracts inizio.potenzascarpe or inizio.potenzacentrale from energia.
 */
using UnityEngine;

public class bracciomostro1 : MonoBehaviour {

public GameObject effetto;
public GameObject poseffetto;
public mostro1 mostro;


	// Use this for initialization
	void Start () {
	
		BoxCollider2D collisore = GetComponent<BoxCollider2D> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Instantiate(effetto,poseffetto.transform.position,poseffetto.transform.rotation);
		if(col.name == "gambasx")
		{mostro.colpito();
			
					mostro.energia = mostro.energia - inizio.potenzascarpe;}
		if(col.name == "gambadx")
		{mostro.colpito();
			mostro.energia = mostro.energia - inizio.potenzascarpe;
		}

		if(col.name == "palla")
		{mostro.colpito();
			mostro.energia = mostro.energia - inizio.potenzacentrale;}

		
		// The checks are separate ifs, so a collider that is both named and tagged palla counts
		// twice and loses potenzacentrale twice.
		if(col.tag == "palla")
		{mostro.colpito();
			
			mostro.energia = mostro.energia - inizio.potenzacentrale;	}


		if(col.tag == "Wall")
		{mostro.colpito();
		
			mostro.energia = mostro.energia - inizio.potenzascarpe;}
		
		
		if(col.tag == "roccia")
		{ mostro.colpito();
		
			mostro.energia = mostro.energia - inizio.potenzascarpe;
		}

		

		if(col.name == "manopiegatasx" || col.name == "manopiegatadx")
		{ mostro.colpito();
		
			mostro.energia = mostro.energia - inizio.potenzascarpe;
		}


	}

}
