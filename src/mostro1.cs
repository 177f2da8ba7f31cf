/*
 * Drives a boss enemy. Awake sizes its health bar, sets faster animation for levels 5, 10, 15 and
 * 20, and resets the kill count. Update mirrors health into the bar, and the first time health
 * reaches zero it pays a level-dependent coin reward, plays "distrutto" and sets inizio.morti to
 * 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mostro1 : MonoBehaviour {

	public int energia=1000;
	public Slider barraenergia;
	Animator anim;
	Animator animbarra;
	/// <summary>
	/// Ensures the reward and destruction run only on the first frame with health at or below zero.
	/// </summary>
	bool fatto;

	// Use this for initialization
	void Awake(){
		
		RectTransform rect= barraenergia.GetComponent<RectTransform> ();
		
		rect.sizeDelta= new Vector2 (energia/2, 30);
		
		barraenergia.maxValue=energia;
		
		animbarra=barraenergia.GetComponent<Animator>();
		anim=GetComponent<Animator>();
		
		if(inizio.livelloscelto==5){
				anim.speed=1.8f;
			
		}
		else if (inizio.livelloscelto==10){
				anim.speed=2;
			
		}
		else if (inizio.livelloscelto==15){
				anim.speed=2.3f;
			
		}
		else if (inizio.livelloscelto==20){
				anim.speed=3;
			
		}
		
		inizio.morti=0;
		
	}
	
	void Update(){
		barraenergia.value=energia;
		if(energia<=0 && fatto==false){
				if(inizio.livelloscelto==5){
					inizio.soldi+=1000;
				}
				else if (inizio.livelloscelto==10){
					inizio.soldi+=3000;
				}
				else if (inizio.livelloscelto==15){
					inizio.soldi+=6000;
				}
				else if (inizio.livelloscelto==20){
					inizio.soldi+=10000;
				}
			anim.SetTrigger("distrutto");
			// Sets the shared kill count to exactly 1, which gioco's Update compares with the
			// level's target.
			inizio.morti=1;
			fatto=true;
		
		}
	}
	
	public void inizioani(){

			animazioni();


	}
	
	/// <summary>
	/// Plays a random attack every 1.5 s and restarts itself while health stays above zero;
	/// animazioni does the same once, with no delay.
	/// </summary>
	IEnumerator ani(){

		if(energia>0){
			yield return new WaitForSeconds(1.5f);
			
			// The integer Range excludes its maximum, so val is 0 to 3, one per attack trigger.
			int val = UnityEngine.Random.Range(0,4);
			print(val);
			if(val==0){
				anim.SetTrigger ("attaccarup");
			}
			else if(val==1){
				anim.SetTrigger ("attaccalup");
			}
			else if(val==2){
				anim.SetTrigger ("attaccaldown");
			}
			else if(val==3){
				anim.SetTrigger ("attaccardown");
			}
			
			StartCoroutine("ani");
		
		
	}}
	
	void animazioni(){
		if(energia>0){
			
			int val = UnityEngine.Random.Range(0,4);
			if(val==0){
					
				anim.SetTrigger ("attaccarup");
			}
			else if(val==1){
				anim.SetTrigger ("attaccalup");
			}
			else if(val==2){
				anim.SetTrigger ("attaccaldown");
			}
			else if(val==3){
				anim.SetTrigger ("attaccardown");
			}
		
		}
		
	}
	
	
	public void colpito(){
		AudioController.Play("bazooka");
		anim.SetTrigger ("colpito");
		animbarra.SetTrigger("colpito");
	}
}
