/*
 * Handles Back on the episode screen. When Posuvanie is 0, it calls Zasun on the four episode
 * buttons and ButtonBack, and half a second later calls Vysun on each main menu item.
 */
using UnityEngine;
using System.Collections;

public class MenuBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	  
	}
	
	IEnumerator pauza()
	{
		yield return new WaitForSeconds(0.5f); //0.5 sekundy
		
		Posun pos1 = GameObject.Find("Menu_Nazov").GetComponent<Posun>();
		pos1.Vysun(0);
		Posun pos2 = GameObject.Find("ButtonQuit").GetComponent<Posun>();
		pos2.Vysun(0);
		Posun pos3 = GameObject.Find("ButtonSound").GetComponent<Posun>();
		pos3.Vysun(0);
		Posun pos4 = GameObject.Find("ButtonAcc").GetComponent<Posun>();
		pos4.Vysun(0);
		Posun pos41 = GameObject.Find("ButtonTouch").GetComponent<Posun>();
		pos41.Vysun(0);
		Posun pos6 = GameObject.Find("ButtonNew").GetComponent<Posun>();
		pos6.Vysun(0);
		Posun pos7 = GameObject.Find("Menu_Spodok").GetComponent<Posun>();
		pos7.Vysun(0.35f);
	}
	
	// Update is called once per frame
	void Update () {
	  
	}

    void OnMouseDown()
	{			
	  if (Main.Posuvanie==0)
	  {
		// Setting 2 rather than 0 hides the score board and also stops a pending MenuStart.pauza
		// from setting it to 1.
		Main.Select_epizodes =2;
		Posun pos11 = GameObject.Find("ButtonEpisode1").GetComponent<Posun>();
		pos11.Zasun(0.2f);
		Posun pos13 = GameObject.Find("ButtonEpisode3").GetComponent<Posun>();
		pos13.Zasun(0.15f);
		Posun pos12 = GameObject.Find("ButtonEpisode2").GetComponent<Posun>();
		pos12.Zasun(0.01f);
		Posun pos14 = GameObject.Find("ButtonEpisode4").GetComponent<Posun>();
		pos14.Zasun(0.01f);
		
		// StartCoroutine returns at the first yield, so ButtonBack's Zasun runs at once and the
		// main menu items follow 0.5 seconds later.
		StartCoroutine(pauza());
		
		Posun pos15 = GameObject.Find("ButtonBack").GetComponent<Posun>();
		pos15.Zasun(0.01f);
		
	  }
	}
}
