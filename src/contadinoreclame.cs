using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Bonus-round piece: it keeps the largest payout slot it touches and pays that amount once, 3
/// seconds after a hit.
/// </summary>
public class contadinoreclame : MonoBehaviour {

	public int solditotali;
	public int soldibase;
	public Text soldi;
	public GameObject pannelloreclame;
	public GameObject effetto;
	bool fatto;
	void Start () {
		pannelloreclame.SetActive(false);
		effetto.SetActive(false)	;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void OnTriggerEnter2D(Collider2D col){
			// Any trigger but the launch pad starts fine, so one landing can start several
			// 3-second timers; conta pays the total only once.
			effetto.SetActive(true)	;
		
		if(col.name=="salto"){
			camerareclame.attivazoom=true;
			GetComponent<Rigidbody2D>().AddForce(Vector2.up*Random.Range(1200,3800));
			// In the air again: the timers wait for the slot it lands in.
			StopAllCoroutines();
			return;
		}
		
		if(col.name=="uno"){
			soldibase=scommessareclame.val1;
			// Keeps the highest slot value seen, not a sum.
			if(soldibase>solditotali){solditotali=soldibase;}
		}else if(col.name=="due"){
			soldibase=scommessareclame.val2;
			if(soldibase>solditotali){solditotali=soldibase;}
		}else if(col.name=="tre"){
			soldibase=scommessareclame.val3;
			if(soldibase>solditotali){solditotali=soldibase;}
		}else if(col.name=="quattro"){
			soldibase=scommessareclame.val4;
			if(soldibase>solditotali){solditotali=soldibase;}
		}else if(col.name=="cinque"){
			soldibase=scommessareclame.val5;
			if(soldibase>solditotali){solditotali=soldibase;}
		}else if(col.name=="sei"){
			soldibase=scommessareclame.val6;
			if(soldibase>solditotali){solditotali=soldibase;}
		}
		StartCoroutine("fine");
		
	}
	
	IEnumerator fine(){
	
		yield return new WaitForSeconds(3f);
		soldi.text=solditotali.ToString();
		pannelloreclame.SetActive(true);
		conta();
		
	}
	/// <summary>
	/// fatto makes sure the money is added only once, even if fine runs more than once.
	/// </summary>
	void conta(){
		if(!fatto){
		inizio.soldi+=solditotali;
		}
		fatto=true;
	}
	
	
}
