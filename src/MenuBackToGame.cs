/*
 * Resumes play from the pause menu. It restores time scale 1, hides the pause window, its touch
 * buttons and the NextDotykYes/No pair, and turns off their colliders so they stop taking clicks.
 */
using UnityEngine;

public class MenuBackToGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnMouseDown()
	{		
		Time.timeScale=1;
		
		GameObject menu = GameObject.Find("PauseMenuWin");
		GameObject dotykMenu = GameObject.Find("DotykMenu");		
		GameObject dotykPlane = GameObject.Find("PlaneClear");
		GameObject dotykBack = GameObject.Find("DotykBack");
		
		menu.renderer.enabled = false;
		dotykPlane.renderer.enabled = false;	
		
		dotykBack.collider.enabled = false;
		dotykMenu.collider.enabled = false;	
		dotykBack.renderer.enabled = false;
		dotykMenu.renderer.enabled = false;
		
		GameObject nextLevelYes = GameObject.Find("NextDotykYes");
		GameObject nextLevelNo = GameObject.Find("NextDotykNo");	
		nextLevelYes.renderer.enabled = false;
		nextLevelNo.renderer.enabled = false;
		nextLevelYes.collider.enabled = false;
		nextLevelNo.collider.enabled = false;

		// The flag is flipped rather than cleared, so pressing this button when JePauza is false
		// sets it to true.
		Premenne.JePauza = !Premenne.JePauza;
	}
}
