/*
 * Routes touches to scene objects by raycasting every touch that has not ended from the main
 * camera and sending the hit object OnMouseDown.
 */
using UnityEngine;

public class Dotyk : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

		int i = 0;
		
		if (Input.touchCount > 0) {
			
			GameObject dotykeLeft = GameObject.Find ("Dotyklavy");
			GameObject dotykeRight = GameObject.Find ("Dotykpravy");
			
			
			while (i < Input.touchCount) {
				
				Touch t = Input.GetTouch (i);

				if (t.phase != TouchPhase.Ended){
			
				Ray pos = Camera.main.ScreenPointToRay (t.position);
				
				RaycastHit hit;
				
				
				if (Physics.Raycast(pos, out hit)) {
				// The left and right pads get the message on every frame a touch rests on them, so
				// holding keeps the paddle moving. Other objects get it only on a touch's first
				// frame.
				if (hit.transform.gameObject == dotykeLeft || hit.transform.gameObject == dotykeRight || t.phase == TouchPhase.Began) {
                        hit.transform.SendMessage("OnMouseDown");
						}
				}

				
				
				
				
				
				
				}i++;

				
			}
				}

	}
	
		void OnGUI () {
		

		}
		
		void OnMouseDown(){
		GameObject paddle= GameObject.Find("Padlicka");
		// Moves the paddle left by PadSpeed times this frame's time step.
		paddle.transform.Translate(-PadSkript.PadSpeed*Time.deltaTime*1,0,0);
		}
		
		
}
