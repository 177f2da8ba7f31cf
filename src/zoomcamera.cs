/*
 * Sets the central button's sprite from inizio.armacent, hides the GUI and records the camera's
 * start position. While attivazoom holds, Update keeps the camera on nemico at size 6; nozoom, 2.2
 * s later, tweens it back over 4 s, shows the GUI, widens to size 14 and clears the flag. zoom
 * starts zoom2, which targets the first "nemici"-tagged object and starts the same cycle, with
 * attivazoom blocking overlaps. Update also writes inizio.soldi to the coin text every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class zoomcamera : MonoBehaviour  {
    public GameObject tastocentrale;
    private Image centrale;
    public Sprite pietracetrale;
    public Sprite pallacentrale;
    public Sprite ghiacciocentrale;
    public Sprite saltocentrale;
    public Text soldi;
    public GameObject cameragui;
	private Vector3 poscamera;
	public GameObject nemico;
	private bool attivazoom;
	Hashtable hashtable;
   
    // Use this for initialization
    void Start () {
        centrale = tastocentrale.GetComponent<Image>();


    
        // Four weapon cases; any other value leaves the sprite unchanged.
        if (inizio.armacent == inizio.armacentrale.ghiaccio)
        {
            centrale.sprite = ghiacciocentrale;
        }
        
        else if (inizio.armacent == inizio.armacentrale.palla)
        {
            centrale.sprite = pallacentrale;
        }
        
        
        else if (inizio.armacent == inizio.armacentrale.pietra)
        {
            centrale.sprite = pietracetrale;
        }
        
        
        else if (inizio.armacent == inizio.armacentrale.supersalto)
        {
            centrale.sprite = saltocentrale;
        }
       
    cameragui.SetActive(false);
    // Recorded before any zoom moves the camera, so nozoom returns here.
    poscamera = GetComponent<Camera>().transform.position;
	// Online games begin zoomed on the inspector-assigned nemico.
	if (negozio.gioconet == true) {
		attivazoom = true;
	}
	StartCoroutine ("nozoom");
	}
	
	

	
	// Update is called once per frame
	void Update () {
		soldi.text = inizio.soldi.ToString ();

		if (attivazoom) {
			transform.position = new Vector3(nemico.transform.position.x, nemico.transform.position.y,-5);
			GetComponent<Camera> ().orthographicSize = 6;
		}

	}

	IEnumerator nozoom(){

		yield return new WaitForSeconds (2.2f);
		iTween.MoveTo (gameObject, poscamera, 4.0f);
		cameragui.SetActive (true);
		GetComponent<Camera> ().orthographicSize = 14;
		attivazoom = false;

	}

	IEnumerator attivagui(){
		float val;
		// Online the GUI returns at once; offline after 4.2 s, both at size 14.
		if (negozio.gioconet == true) {
		
			val = 0f;
		} else {
			val = 4.2f;
		}

		yield return new WaitForSeconds (val);
		cameragui.SetActive(true);
		GetComponent<Camera>().orthographicSize = 14;




	}

	IEnumerator zoom2(){

		yield return new WaitForSeconds (0f);
		if (!attivazoom) {
			// If nothing is tagged "nemici", the previous nemico stays the target.
			if (GameObject.FindWithTag ("nemici") != null) {
				nemico = GameObject.FindWithTag ("nemici");
			}

			attivazoom = true;
			StartCoroutine ("nozoom");
		}


	}

	public void zoom(){
		if (!attivazoom) {
			StartCoroutine ("zoom2");
		}
	}
   
}
