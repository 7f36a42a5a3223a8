using UnityEngine;

public class MenuBackToMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
	{	
		   
		// Shows the yes/no confirmation; both colliders must be on before a touch can hit them.
		GameObject nextLevelYes = GameObject.Find("NextDotykYes");
		GameObject nextLevelNo = GameObject.Find("NextDotykNo");	
		nextLevelYes.collider.enabled = true;
		nextLevelNo.collider.enabled = true;
		nextLevelYes.renderer.enabled = true;
		nextLevelNo.renderer.enabled = true;	
		
		
	}
}
