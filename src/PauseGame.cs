/*
 * Toggles pause when its object is clicked. Pausing sets Time.timeScale to 0 and shows the pause
 * window, the backdrop plane and the menu and back buttons. Resuming restores 1 and hides those,
 * together with the next-level yes and no buttons; Premenne.JePauza records the state.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
	
	if (!Premenne.JePauza)
			{
			
			
					Time.timeScale = 0 ;
			GameObject pause = GameObject.Find("PauseMenuWin") ;
			
			GameObject menut = GameObject.Find("DotykMenu");
		    GameObject plane = GameObject.Find("PlaneClear") ;
			GameObject backt = GameObject.Find("DotykBack");
			
			pause.renderer.enabled = true ;
			plane.renderer.enabled = true ;
			backt.collider.enabled = true ;
			menut.collider.enabled = true ;
			
			backt.renderer.enabled = true ;
			menut.renderer.enabled = true ;
			}
		    else
			{
			Time.timeScale = 1 ;
			
			GameObject pause = GameObject.Find("PauseMenuWin") ;
		    GameObject menut = GameObject.Find("DotykMenu");
		    GameObject plane = GameObject.Find("PlaneClear") ;
		    
		    GameObject backt = GameObject.Find("DotykBack");

		     pause.renderer.enabled = false ;
		     plane.renderer.enabled = false ;
			
			backt.collider.enabled = false ;
			menut.collider.enabled = false ;
			
		   
			
			backt.renderer.enabled = false ;
			menut.renderer.enabled = false ;
			
			GameObject yest = GameObject.Find("NextDotykYes") ;
			GameObject not = GameObject.Find("NextDotykNo");
			yest.renderer.enabled = false ;
			not.renderer.enabled = false ;
			yest.collider.enabled = false ;
			not.collider.enabled = false ;
			
		   
			}

		  // Flipped after the branch, so the branch above acted on the state from before this
		  // click.
		  Premenne.JePauza = !Premenne.JePauza;
	}
}
