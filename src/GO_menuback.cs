/*
 * Menu button on the game-over window. It hides the window and its buttons, clears the game-end
 * flag, stops the victory track and loads menu1.
 */
using UnityEngine;

public class GO_menuback : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	void OnMouseDown(){
		// Episode buttons in the menu accept taps only while Posuvanie is 0.
		Main.Posuvanie = 0;
		GameObject window = GameObject.Find("Game_over_window");
		window.renderer.enabled = false;
		
		GameObject MenuBtn = GameObject.Find("GODotykMenu");
		MenuBtn.renderer.enabled = false;
		MenuBtn.collider.enabled = false;
		GameObject ReloadBtn = GameObject.Find("GODotykReload");	
		ReloadBtn.renderer.enabled = false;
		ReloadBtn.collider.enabled = false;
		
	
		
		
		Premenne.GameEnd = false;
		DeathSkript death = GameObject.Find("Death").GetComponent<DeathSkript>();
		death.PlayVictoryStop();
		
		
		Application.LoadLevel("menu1");
		}
}
