using UnityEngine;

public class GO_BackAfterEnd : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

	}
	void OnMouseDown(){
		// Posuvanie is reset so the menu buttons take clicks again.
		Main.Posuvanie = 0;
		// The end window stopped time; the menu slides only while it runs.
		Time.timeScale = 1;
		// Back to the menu from the end screen.
		Application.LoadLevel("menu1");
		}
}
