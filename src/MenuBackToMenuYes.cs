/*
 * Confirms leaving to the main menu. It resets Posuvanie so the menu buttons react again, hides
 * the confirm pair, loads menu1 and undoes the pause.
 */
using UnityEngine;

public class MenuBackToMenuYes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
	{	
			
		Main.Posuvanie = 0;
		
		
		GameObject nextLevelYes = GameObject.Find("NextDotykYes");
		GameObject nextLevelNo = GameObject.Find("NextDotykNo");	
		nextLevelYes.collider.enabled = false;
		nextLevelNo.collider.enabled = false;
				
		nextLevelYes.renderer.enabled = false;
		nextLevelNo.renderer.enabled = false;	
		
		Debug.Log("Goto menu1");					
		Application.LoadLevel("menu1");
		
		Debug.Log("Load menu1 end");					
		// Time.timeScale is global, so setting it back to 1 here keeps menu1 from starting frozen.
		Time.timeScale=1;
		
		Premenne.JePauza = !Premenne.JePauza;

	}
}
