/*
 * Restart button on the game-over window. It hides the window and its buttons, stops the victory
 * track, restores score and lives to the level's starting values held in Main, and reloads the
 * current scene.
 */
using UnityEngine;

public class GO_Reload : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

	}
	
void OnMouseDown(){
	
	DeathSkript death = GameObject.Find("Death").GetComponent<DeathSkript>();
	death.PlayVictoryStop();
	
	GameObject window = GameObject.Find("Game_over_window");
	window.renderer.enabled = false;
	GameObject planeclear = GameObject.Find("PlaneClear");
	planeclear.renderer.enabled = false;
	
	GameObject MenuBtn = GameObject.Find("GODotykMenu");
	MenuBtn.renderer.enabled = false;
	MenuBtn.collider.enabled = false;
	GameObject ReloadBtn = GameObject.Find("GODotykReload");	
	ReloadBtn.renderer.enabled = false;
	ReloadBtn.collider.enabled = false;
	
	
Premenne.GameEnd = false;
PadSkript.score = Main.Score_this_level ;
PadSkript.lives = Main.Lives_this_level ;

Application.LoadLevel(Application.loadedLevel);
}
	

}
