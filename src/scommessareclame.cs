/*
 * Rolls six amounts at scene start, stores them in static fields for other code to read, and shows
 * each on its TextMesh.
 */
using UnityEngine;
public class scommessareclame : MonoBehaviour {
	public TextMesh testo1;
	public TextMesh testo2;
	public TextMesh testo3;
	public TextMesh testo4;
	public TextMesh testo5;
	public TextMesh testo6;
	
	public static int val1;
	public static int val2;	
	public static int val3;
	public static int val4;	
	public static int val5;
	public static int val6;
	
	// Use this for initialization
	void Start () {
		val1 = Random.Range (50, 200);
		// Integer Random.Range excludes the top, so this multiplier is always 2; for example val1
		// 100 gives val2 200 and val6 2000 to 2900.
		val2 = val1 * Random.Range(2, 3);
		val3 = val1 * Random.Range(5, 10);
		val4 = val1 * Random.Range(10, 15);
		val5 = val1 * Random.Range(15, 20);
		val6 = val1 * Random.Range(20, 30);
		
		testo1.text = val1.ToString ();
		testo2.text = val2.ToString ();
		testo3.text = val3.ToString ();
		testo4.text = val4.ToString ();
		testo5.text = val5.ToString ();
		testo6.text = val6.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
