using UnityEngine;

public class MenuBackToMenuNo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
	{	
		
		// Hides the confirmation and turns off its colliders so it stops taking touches.
		GameObject nextLevelYes = GameObject.Find("NextDotykYes");
		GameObject nextLevelNo = GameObject.Find("NextDotykNo");	
		nextLevelYes.renderer.enabled = false;
		nextLevelNo.renderer.enabled = false;
		nextLevelYes.collider.enabled = false;
		nextLevelNo.collider.enabled = false;
		
	}
}
