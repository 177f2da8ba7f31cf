/*
 * Sets the background detail sprite in Awake from inizio.livelloscelto: any level up to 5,
 * negatives included, uses "sfondoliv1", 6 to 10 use the desert sprite, and higher values keep the
 * current sprite.
 */
using UnityEngine;

public class sfondodettaglio : MonoBehaviour {
	private Sprite sfondodett;
    
    // Use this for initialization
    void Awake()
		{
		if (inizio.livelloscelto <= 5) {
			sfondodett = (Sprite)Resources.Load ("sfondoliv1", typeof(Sprite));
			GetComponent<SpriteRenderer> ().sprite = sfondodett;
		}else if(inizio.livelloscelto >= 6 && inizio.livelloscelto <= 10 ){
			sfondodett = (Sprite)Resources.Load ("sfondi/deserto/deserto1", typeof(Sprite));
			GetComponent<SpriteRenderer> ().sprite = sfondodett;
		}
    }
	void Start () {
	    }
    
    // Update is called once per frame
    void Update () {

    
        }
    }
