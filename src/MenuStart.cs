/*
 * Opens the episode screen from the start button and lets touches act as mouse clicks across the
 * scene.
 */
using UnityEngine;
using System.Collections;

public class MenuStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {		
			// Each new touch is cast as a ray into the scene, and OnMouseDown is sent to the
			// nearest collider hit. This lets every button script that handles clicks work on
			// touch too.
			foreach (Touch touch in Input.touches) {
			 if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)) {
					hit.transform.SendMessage("OnMouseDown");
					}
				}
			}
		 
	}

    void OnMouseDown()
	{	
	   Debug.Log("start" + Main.Posuvanie);
	  // Moves the main menu items with Zasun and the episode buttons and ButtonBack with Vysun,
	  // each with its own float argument.
	  if (Main.Posuvanie==0)
	  {
	    Main.Select_epizodes = 0;
		Posun pos1 = GameObject.Find("ButtonQuit").GetComponent<Posun>();
		pos1.Zasun(0);
		Posun pos3 = GameObject.Find("ButtonSound").GetComponent<Posun>();
		pos3.Zasun(0.1f);
		Posun pos4 = GameObject.Find("ButtonAcc").GetComponent<Posun>();
		pos4.Zasun(0.1f);
		Posun pos41 = GameObject.Find("ButtonTouch").GetComponent<Posun>();
		pos41.Zasun(0.1f);
		Posun pos6 = GameObject.Find("ButtonNew").GetComponent<Posun>();
		pos6.Zasun(0.2f);
		Posun pos7 = GameObject.Find("Menu_Nazov").GetComponent<Posun>();
		pos7.Zasun(0.5f);
		Posun pos8 = GameObject.Find("Menu_Spodok").GetComponent<Posun>();
		pos8.Zasun(0f);
		
		Posun pos11 = GameObject.Find("ButtonEpisode1").GetComponent<Posun>();
		pos11.Vysun(0.75f);
		Posun pos13 = GameObject.Find("ButtonEpisode3").GetComponent<Posun>();
		pos13.Vysun(0.80f);
		Posun pos12 = GameObject.Find("ButtonEpisode2").GetComponent<Posun>();
		pos12.Vysun(1.10f);
		Posun pos14 = GameObject.Find("ButtonEpisode4").GetComponent<Posun>();
		pos14.Vysun(1.10f);
		Posun pos15 = GameObject.Find("ButtonBack").GetComponent<Posun>();
		pos15.Vysun(0.9f);
		
		StartCoroutine(pauza(1.5f));		
	  }
	}
	
	/// <summary>
	/// After p seconds the score board is shown, but only if Select_epizodes is still 0. MenuBack
	/// sets it to 2 in the meantime to prevent this.
	/// </summary>
	IEnumerator pauza(float p) {
        yield return new WaitForSeconds(p);
		if (Main.Select_epizodes ==0)
		{
			Main.Select_epizodes = 1;
		}
     }
}
