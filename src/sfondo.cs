/*
 * Chooses the sky sprite from the selected level in Awake: levels 0 to 3, 6 and 7 load "cielo",
 * and levels 4, 5 and 8 to 10 load "notte".
 */
using UnityEngine;

public class sfondo : MonoBehaviour {
	private Sprite cielosfondo;
    
    // Use this for initialization
    void Awake()
		{
		// Any other level number leaves the SpriteRenderer's existing sprite in place.
		if (inizio.livelloscelto == 0 || inizio.livelloscelto == 1 || inizio.livelloscelto == 2 || inizio.livelloscelto == 3 || inizio.livelloscelto == 6 || inizio.livelloscelto == 7) {
			cielosfondo = (Sprite)Resources.Load ("cielo", typeof(Sprite));
			GetComponent<SpriteRenderer> ().sprite = cielosfondo;
		} else if (inizio.livelloscelto == 4 || inizio.livelloscelto == 5 || inizio.livelloscelto == 8 || inizio.livelloscelto == 9 || inizio.livelloscelto == 10) {
			cielosfondo = (Sprite)Resources.Load ("notte", typeof(Sprite));
			GetComponent<SpriteRenderer> ().sprite = cielosfondo;
		}
    }
	void Start () {
	    }
    
    // Update is called once per frame
    void Update () {

    
        }
    }
