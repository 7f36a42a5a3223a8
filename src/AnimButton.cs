/*
 * Drives a two-state sprite button by moving the texture offset between the two rows of its sheet.
 * A plain button shows frame 0 for PauseLength seconds and then returns to frame 1. A switch
 * toggles its own state and writes the sound or tilt setting to Main and PlayerPrefs. The tilt and
 * touch switches (types 2 and 3) keep each other opposite by calling Bon or Boff on the partner
 * button, and those calls only redraw, so they do not trigger further changes.
 */
using UnityEngine;
using System.Collections;

public class AnimButton : MonoBehaviour {
	public bool switchik;
	public int SwitchType;
	public int rowCount = 2;
	public int collCount = 1;
	public float PauseLength = 0.3f;
	/// <summary>
	/// Current state, which is also the frame row Stlacene draws. It starts at 1 and is only ever
	/// set to 0 or 1.
	/// </summary>
	int jestlacene = 1;
	private Vector2 offset;
	public AudioClip[] blipAudio ;
	
	
	public void Boff(){
	
	jestlacene  = 0;
	Stlacene(jestlacene);
	
		
	}
	
	public void Bon(){
	
	jestlacene  = 1;
	Stlacene(jestlacene);
	
		
	}
	
	
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		
		if (!switchik) {
			StartCoroutine ( pauza ());
		}else {
			
			
			// The state flips before the branches below, so each branch acts on the new state.
			if (jestlacene == 1) jestlacene = 0; else jestlacene = 1;
		if (SwitchType == 1) {
				if (jestlacene == 0) {
				Main.SETTING_Sound = false;
				PlayerPrefs.SetInt("SOUND", 0);
				}
			if (jestlacene == 1) {
				Main.SETTING_Sound = true;
				PlayerPrefs.SetInt("SOUND", 1);			
				}
			}
			
			
		if (SwitchType == 2) {
		if (jestlacene == 0) {
				Main.SETTING_Tilt = false;
				// Tilt off means touch control is on, so the touch switch is drawn in its on
				// state.
				AnimButton buttonTouch = GameObject.Find("ButtonTouch").GetComponent<AnimButton>();
				buttonTouch.Bon();
				
				PlayerPrefs.SetInt("TILT", 0);
			}
			if (jestlacene == 1) {
				Main.SETTING_Tilt = true;
				AnimButton buttonTouch = GameObject.Find("ButtonTouch").GetComponent<AnimButton>();
				buttonTouch.Boff();
				PlayerPrefs.SetInt("TILT", 1);
				
			
				
				
			}
		}
		
		if (SwitchType == 3) {
				if (jestlacene == 0) {
				Main.SETTING_Tilt = true;
				AnimButton buttonAcc = GameObject.Find("ButtonAcc").GetComponent<AnimButton>();
				buttonAcc.Bon();
				
				
				PlayerPrefs.SetInt("TILT", 1);
				}
				if (jestlacene == 1) {
				Main.SETTING_Tilt = false;
				AnimButton buttonAcc = GameObject.Find("ButtonAcc").GetComponent<AnimButton>();
				buttonAcc.Boff();
				PlayerPrefs.SetInt("TILT", 0);
				
				}
			}
			
		// The blip plays after the setting changes, so switching sound off is silent and switching
		// it on is heard.
		if (Main.SETTING_Sound){
			if (blipAudio.Length > 0) {
			AudioSource.PlayClipAtPoint (blipAudio [0], (transform.position));
		}}
			
			
			
		Stlacene(jestlacene);
		}
		}
		
		IEnumerator pauza(){
			Stlacene(0);
			if (Main.SETTING_Sound){
			if (blipAudio.Length > 0) {
			AudioSource.PlayClipAtPoint (blipAudio [0], (transform.position));
		}}
			yield return new WaitForSeconds (PauseLength);
			Stlacene(1);
		
			
		}
		
		
		
	/// <summary>
	/// Worked example: rowCount 2 and collCount 1 give scale (1, 0.5). stav 0 offsets v by 0 and
	/// stav 1 by 0.5, which selects the other half of the sheet. Only v moves, so only the first
	/// column is ever shown.
	/// </summary>
	void Stlacene(int stav) {
		 float sizeX = 1.0f / collCount;
		 float sizeY = 1.0f / rowCount;
		 var size = new Vector2(sizeX, sizeY);
		 float aniOffSet = stav * sizeY;
		 var offset = new Vector2(0f,aniOffSet); 
		 renderer.material.SetTextureOffset ("_MainTex", offset);
		 renderer.material.SetTextureScale ("_MainTex", size);
	}
	
	
	
	
}
