/*
 * On click, copies PadSkript's score and lives into Main, then loads the level after the current
 * scene by name, across four episodes of ten levels each. Finishing level 4 of an episode unlocks
 * the next episode. Finishing level 10 saves results through GO_window, resets the score and
 * starts the next episode; after the last episode it goes to the gameover scene.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
	{		
		Debug.Log("Is loaded " + Application.loadedLevelName);
		// Time.timeScale is global, so the next scene starts with it set to 0.
		Time.timeScale=0;		
		
		// Copied before any load so the next scene can read this level's result. At level 10 this
		// copy still holds the score from before PadSkript.score is reset below.
		Main.Score_this_level = PadSkript.score;
		Main.Lives_this_level = PadSkript.lives;
		
		// These are plain ifs, not else-ifs. Each compares loadedLevelName with one scene name,
		// and together they cover E1_level1 through E4_level10.
		if (Application.loadedLevelName=="E1_level1")
		{
			Application.LoadLevel("E1_level2");
		}
		
		if (Application.loadedLevelName=="E1_level2")
		{
			Application.LoadLevel("E1_level3");
		}
		
		if (Application.loadedLevelName=="E1_level3")
		{
			Application.LoadLevel("E1_level4");
		}
		
		if (Application.loadedLevelName=="E1_level4")
		{
			Application.LoadLevel("E1_level5");	
			// Only ever raises the unlock level, then saves it. Example: with UNLOCK_Episode at 1
			// it becomes 2 and is stored; at 3 it stays 3. The same check at E2, E3 and E4 level 4
			// unlocks 3, 4 and 5.
			if (Main.UNLOCK_Episode <2)
			{
			 Main.UNLOCK_Episode = 2;
			 PlayerPrefs.SetInt("UNLOCK",Main.UNLOCK_Episode);
			}			
		}
		
		if (Application.loadedLevelName=="E1_level5")
		{
			Application.LoadLevel("E1_level6");
		}
		
		if (Application.loadedLevelName=="E1_level6")
		{
			Application.LoadLevel("E1_level7");
		}
		
		if (Application.loadedLevelName=="E1_level7")
		{
			Application.LoadLevel("E1_level8");
		}

		if (Application.loadedLevelName=="E1_level8")
		{
			Application.LoadLevel("E1_level9");
		}
		
		if (Application.loadedLevelName=="E1_level9")
		{
			Application.LoadLevel("E1_level10");
		}
		
		if (Application.loadedLevelName=="E1_level10")
		{
			// Game_over_window must exist in this scene with a GO_window on it or on a child, or
			// this throws.
			GameObject Game_over = GameObject.Find("Game_over_window");
			GO_window win_sc = (GO_window)Game_over.GetComponentInChildren(typeof(GO_window));				
			win_sc.SaveData();
			
			// The score carried through the episode is cleared here, and Episode_played moves to
			// the episode about to load.
			PadSkript.score = 0;
			Main.Episode_played = 2;
			Application.LoadLevel("E2_level1");
		}

		//E2
		
		
		if (Application.loadedLevelName=="E2_level1")
		{
			Application.LoadLevel("E2_level2");			
		}
		
		if (Application.loadedLevelName=="E2_level2")
		{
			Application.LoadLevel("E2_level3");
		}
		
		if (Application.loadedLevelName=="E2_level3")
		{
			Application.LoadLevel("E2_level4");
		}
		
		if (Application.loadedLevelName=="E2_level4")
		{
			Application.LoadLevel("E2_level5");	
			if (Main.UNLOCK_Episode <3)
			{
			 Main.UNLOCK_Episode = 3;
			 PlayerPrefs.SetInt("UNLOCK",Main.UNLOCK_Episode);
			}
		}
		
		if (Application.loadedLevelName=="E2_level5")
		{
			Application.LoadLevel("E2_level6");
		}
		
		if (Application.loadedLevelName=="E2_level6")
		{
			Application.LoadLevel("E2_level7");
		}
		
		if (Application.loadedLevelName=="E2_level7")
		{
			Application.LoadLevel("E2_level8");
		}

		if (Application.loadedLevelName=="E2_level8")
		{
			Application.LoadLevel("E2_level9");
		}
		
		if (Application.loadedLevelName=="E2_level9")
		{
			Application.LoadLevel("E2_level10");
		}
		
		if (Application.loadedLevelName=="E2_level10")
		{
			GameObject Game_over = GameObject.Find("Game_over_window");
			GO_window win_sc = (GO_window)Game_over.GetComponentInChildren(typeof(GO_window));				
			win_sc.SaveData();
			
			PadSkript.score = 0;
			Main.Episode_played = 3;
			Application.LoadLevel("E3_level1");
		}
		
		//E3
		
		
		if (Application.loadedLevelName=="E3_level1")
		{
			Application.LoadLevel("E3_level2");			
		}
		
		if (Application.loadedLevelName=="E3_level2")
		{
			Application.LoadLevel("E3_level3");
		}
		
		if (Application.loadedLevelName=="E3_level3")
		{
			Application.LoadLevel("E3_level4");
		}
		
		if (Application.loadedLevelName=="E3_level4")
		{
			Application.LoadLevel("E3_level5");	
			if (Main.UNLOCK_Episode <4)
			{
			 Main.UNLOCK_Episode = 4;
			 PlayerPrefs.SetInt("UNLOCK",Main.UNLOCK_Episode);
			}
		}
		
		if (Application.loadedLevelName=="E3_level5")
		{
			Application.LoadLevel("E3_level6");
		}
		
		if (Application.loadedLevelName=="E3_level6")
		{
			Application.LoadLevel("E3_level7");
		}
		
		if (Application.loadedLevelName=="E3_level7")
		{
			Application.LoadLevel("E3_level8");
		}

		if (Application.loadedLevelName=="E3_level8")
		{
			Application.LoadLevel("E3_level9");
		}
		
		if (Application.loadedLevelName=="E3_level9")
		{
			Application.LoadLevel("E3_level10");
		}
		
		if (Application.loadedLevelName=="E3_level10")
		{
			GameObject Game_over = GameObject.Find("Game_over_window");
			GO_window win_sc = (GO_window)Game_over.GetComponentInChildren(typeof(GO_window));				
			win_sc.SaveData();
			
			PadSkript.score = 0;
			Main.Episode_played = 4;
			Application.LoadLevel("E4_level1");
		}
		
		//E4
		
		
		if (Application.loadedLevelName=="E4_level1")
		{
			Application.LoadLevel("E4_level2");			
		}
		
		if (Application.loadedLevelName=="E4_level2")
		{
			Application.LoadLevel("E4_level3");
		}
		
		if (Application.loadedLevelName=="E4_level3")
		{
			Application.LoadLevel("E4_level4");
		}
		
		if (Application.loadedLevelName=="E4_level4")
		{
			Application.LoadLevel("E4_level5");	
			if (Main.UNLOCK_Episode <5)
			{
			 Main.UNLOCK_Episode = 5;
			 PlayerPrefs.SetInt("UNLOCK",Main.UNLOCK_Episode);
			}
		}
		
		if (Application.loadedLevelName=="E4_level5")
		{
			Application.LoadLevel("E4_level6");
		}
		
		if (Application.loadedLevelName=="E4_level6")
		{
			Application.LoadLevel("E4_level7");
		}
		
		if (Application.loadedLevelName=="E4_level7")
		{
			Application.LoadLevel("E4_level8");
		}

		if (Application.loadedLevelName=="E4_level8")
		{
			Application.LoadLevel("E4_level9");
		}
		
		if (Application.loadedLevelName=="E4_level9")
		{
			Application.LoadLevel("E4_level10");
		}
		
		if (Application.loadedLevelName=="E4_level10")
		{
			GameObject Game_over = GameObject.Find("Game_over_window");
			GO_window win_sc = (GO_window)Game_over.GetComponentInChildren(typeof(GO_window));				
			win_sc.SaveData();
			
			PadSkript.score = 0;
			// After the fourth episode, Episode_played wraps back to 1 and the gameover scene
			// loads instead of another level.
			Main.Episode_played = 1;
			Application.LoadLevel("gameover");
		}
	}

}
