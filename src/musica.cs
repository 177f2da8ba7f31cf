using UnityEngine;
using UnityEngine.SceneManagement;//per usare le scene

/// <summary>
/// Menu startup: resets pause and victory flags, starts music; holding Escape reloads the menu.
/// </summary>
public class musica : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		
		Time.timeScale=1;
		gioco.vittoria=false;
		AudioController.Play("giant");
		AudioController.SetCategoryVolume("SFX", 100);
	
	}
	
	// Update is called once per frame
	void Update () {
			if(Input.GetKey(KeyCode.M))
			{
			}

			if(Input.GetKey(KeyCode.Escape))
			{
			Application.LoadLevel("inizio");
			}
			if(Input.GetKey(KeyCode.F))
			{
			}


		
	}
}
