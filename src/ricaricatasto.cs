/*
 * Drives a recharge button. Start works out which team slot the button stands for and picks a
 * per-step delay for that unit. ricarica then empties the button's fill and disables it until the
 * caricatasto coroutine has filled it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ricaricatasto : MonoBehaviour {
private float tempo;

	public string nometasto;
	string nome;
	// Use this for initialization
	void Start () {
		if (nometasto == "uno") {
						nome = squadra.uno;
				} else if (nometasto == "due") {
						nome = squadra.due;
				} else if (nometasto == "tre") {
						nome = squadra.tre;
				} else if (nometasto == "quattro") {
						nome = squadra.quattro;
				} else if (nometasto == "cinque") {
						nome = squadra.cinque;
				} 
		// The delay applies to each 0.01 fill step, so a full recharge takes about 100 × tempo
		// seconds: corvo at 0.01 takes about 1 s and catapulta at 0.37 about 37 s. A name that
		// matches none of these leaves tempo at 0, so each step waits about one frame.
		if (nome == "corvo") {
			tempo = 0.01f;
		} else if (nome == "contadino" || nome == "contadinosx") {
			tempo = 0.02f;
		} else if (nome == "contadino2" || nome == "contadino2sx") {
			tempo = 0.02f;
		} else if (nome == "cavmagro" || nome == "cavmagrosx") {
			tempo = 0.04f;
		} else if (nome == "cavlanciaspada" || nome == "cavlanciaspadasx") {
			tempo = 0.2f;
		} else if (nome == "cavlancia" || nome == "cavlanciasx") {
			tempo = 0.3f;
		} else if (nome == "cavrosso" || nome == "cavrossosx") {
			tempo = 0.11f;
		} else if (nome == "trampoli" || nome == "trampolisx") {
			tempo = 0.13f;
		} else if (nome == "arabo" || nome == "arabosx") {
			tempo = 0.11f;
		} else if (nome == "cammello" || nome == "cammellosx") {
			tempo = 0.16f;
		} else if (nome == "trampoliarabo" || nome == "trampoliarabosx") {
			tempo = 0.21f;
		} else if (nome == "tronco" || nome == "troncosx") {
			tempo = 0.27f;
		} else if (nome == "catapulta" || nome == "catapultasx") {
			tempo = 0.37f;
		} else if (nome == "cavinverno" || nome == "cavinvernosx") {
			tempo = 0.25f;
		} else if (nome == "trampoliinverno" || nome == "trampoliinvernosx") {
			tempo = 0.28f;
		} else if (nome == "spartano" || nome == "spartanosx") {
			tempo = 0.42f;
		} else if (nome == "trampolispartano" || nome == "trampolispartanosx") {
			tempo = 0.35f;
		} 

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ricarica()
	{ if (squadra.pronto) 
			{GetComponent<Image> ().fillAmount = 0;
			StartCoroutine ("caricatasto");
			this.GetComponent<Button>().interactable = false;} 

	}

	IEnumerator caricatasto()
		{
		while(GetComponent<Image>().fillAmount<1)
		{
		
		yield return new WaitForSeconds(tempo);
			GetComponent<Image>().fillAmount += 0.01f;
		}
		// The button is enabled again only once the fill reaches 1, which closes the cycle that
		// ricarica opened.
		this.GetComponent<Button>().interactable = true;
		
	}

}
