using UnityEngine;

public class MenuQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
	{
	  // Quits only while the menu gate Main.Posuvanie is 0.
	  if (Main.Posuvanie==0)
	  {
	  
	    Time.timeScale=0;
		Application.Quit();	    
	  }
	}

}
