/*
 * Episode button in the menu. It switches to its unlocked material once Main.UNLOCK_Episode
 * reaches EpizodeNum. When tapped while unlocked, it slides the menu buttons away and loads that
 * episode's first level.
 */
using UnityEngine;
using System.Collections;

public class EpizodeStart : MonoBehaviour {
public int EpizodeNum = 1;
public bool use_unlock ;
private bool unlocked ;
public Material unlockmaterial;
void Start () {

		if (use_unlock && Main.UNLOCK_Episode >= EpizodeNum ) {
			gameObject.renderer.material = unlockmaterial;
			unlocked = true;
		}

	}
// Update is called once per frame
void Update () {
		// Checked every frame, so an unlock that happens while the menu is open still swaps the
		// material. The unlocked flag stops it from being set again.
		if (!unlocked && use_unlock && Main.UNLOCK_Episode >= EpizodeNum ) {
			gameObject.renderer.material = unlockmaterial;
			unlocked = true;
		}
}
		
		IEnumerator pauza(){
		
			yield return new WaitForSeconds (0.6f);
			PadSkript.score = 0 ;
			Main.Episode_played = EpizodeNum ;
			// For example, EpizodeNum 3 loads the scene "E3_level1".
			Application.LoadLevel("E"+ EpizodeNum + "_level1");
		
		
		}
		
		void OnMouseDown(){
			// The unlock check here applies even when use_unlock is off. Posuvanie must also be 0.
			if ( Main.Posuvanie == 0 && Main.UNLOCK_Episode >= EpizodeNum) {

			Main.Select_epizodes = 2;
			Posun pos11 = GameObject.Find("ButtonEpisode1").GetComponent<Posun>();
		pos11.Zasun (0.2f);
		Posun pos13 = GameObject.Find("ButtonEpisode3").GetComponent<Posun>();
		pos13.Zasun (0.15f);

		Posun pos12 = GameObject.Find("ButtonEpisode2").GetComponent<Posun>();
		pos12.Zasun (0.01f);
		Posun pos14 = GameObject.Find("ButtonEpisode4").GetComponent<Posun>();
		pos14.Zasun (0.01f);

		
	
	
			
			
			
			StartCoroutine ( pauza ());
			Posun pos15 = GameObject.Find("ButtonBack").GetComponent<Posun>();
		pos15.Zasun (0.01f);
			
			
				
			}
        }
		
}
