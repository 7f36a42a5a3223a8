/*
 * Shows the game-over window, records the result and draws the best and current scores over it.
 * EndGame reveals the window and its buttons, sets Premenne.GameEnd and calls SaveData. SaveData
 * raises the stored per-episode score and posts the score to a server when it beats the best score
 * held in Main. OnGUI draws only while GameEnd is set, through a matrix that scales the 1024 by
 * 768 layout to the screen height.
 */
using UnityEngine;
using System.Collections;

public class GO_window : MonoBehaviour {
	//Tu je vsetko o koncovom okne
	public GUISkin gameoverSkin;
	private GameObject scriptName;
	private Vector3 scale;
	/// <summary>
	/// The design resolution that the label rectangles in OnGUI are laid out in.
	/// </summary>
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	
	
		private string URLS = "http://www.game-studio.example/save_score.php";
			// Hashcode pre potvrdenie akceptovania datavania do tabulky
			private string hash = "hashcode" ;
			// HRA ktorej sa tabulka tyka
			private string hra = "DeathMetal" ;

//Tato metoda ulozi nasky,epizody + posle vysledok do tabulky serveru
	 public void SaveData() {
			// SaveData handles episodes 1 to 4. For each, the score in Main and in PlayerPrefs key
			// SCORE_E{n} only ever rises. The post is sent separately whenever the score beats
			// SCORE_BEST_Episode{n}.
			string sEpisode	  = "" + Main.Episode_played ;
			
			if (Main.Episode_played == 1) {
				if (Main.SCORE_Episode1 < PadSkript.score) {
				Main.SCORE_Episode1 = PadSkript.score;
				PlayerPrefs.SetInt("SCORE_E1", Main.SCORE_Episode1);
				}
				if (PadSkript.score > Main.SCORE_BEST_Episode1) {
						// save score
						StartCoroutine(SaveScore(sEpisode));
					
					}
			}
			
			if (Main.Episode_played == 2) {
		
				if (Main.SCORE_Episode2 < PadSkript.score) {
				Main.SCORE_Episode2 = PadSkript.score;
				PlayerPrefs.SetInt("SCORE_E2", Main.SCORE_Episode2);
				}
				if (PadSkript.score > Main.SCORE_BEST_Episode2) {
						// save score
						StartCoroutine(SaveScore(sEpisode));
					
					}
			}
			
			if (Main.Episode_played == 3) {

				if (Main.SCORE_Episode3 < PadSkript.score) {
				Main.SCORE_Episode3 = PadSkript.score;
				PlayerPrefs.SetInt("SCORE_E3", Main.SCORE_Episode3);
				}
				if (PadSkript.score > Main.SCORE_BEST_Episode3) {
						// save score
						StartCoroutine(SaveScore(sEpisode));
					
					}
			}
					
			if (Main.Episode_played == 4) {

				if (Main.SCORE_Episode4 < PadSkript.score) {
				Main.SCORE_Episode4 = PadSkript.score;
				PlayerPrefs.SetInt("SCORE_E4", Main.SCORE_Episode4);
				}
				if (PadSkript.score > Main.SCORE_BEST_Episode4) {
						// save score
						StartCoroutine(SaveScore(sEpisode));
					
					}
			}
}
			
			
			
		
	public void EndGame () {
	
Premenne.lastDestroys = 0;
Premenne.lastDestroyTime = 0f;

// Any pending score bonus is added before the score is saved and displayed.
if (Premenne.ScoreUpAmount != 0) PadSkript.score += Premenne.ScoreUpAmount;

	DeathSkript death = GameObject.Find("Death").GetComponent<DeathSkript>();
	death.PlayVictoryStart();
	
	renderer.enabled = true;

	GameObject MenuBtn = GameObject.Find("GODotykMenu");
	GameObject planeclear = GameObject.Find("PlaneClear");
	planeclear.renderer.enabled = true;
	MenuBtn.renderer.enabled = true;
	MenuBtn.collider.enabled = true;
	GameObject ReloadBtn = GameObject.Find("GODotykReload");	
	ReloadBtn.renderer.enabled = true;
	ReloadBtn.collider.enabled = true; 
	Premenne.GameEnd = true;
	
	SaveData();
}
	// Use this for initialization
	void Start () {
		// The window stays hidden until EndGame runs, and GameEnd false keeps OnGUI from drawing.
		renderer.enabled = false;
		GameObject planeclear = GameObject.Find("PlaneClear");
		planeclear.renderer.enabled = false;
		GameObject MenuBtn = GameObject.Find("GODotykMenu");
		MenuBtn.renderer.enabled = false;
		MenuBtn.collider.enabled = false;
		GameObject ReloadBtn = GameObject.Find("GODotykReload");	
		ReloadBtn.renderer.enabled = false;
		ReloadBtn.collider.enabled = false; 
		Premenne.GameEnd = false;
		
		
	}
	

// Update is called once per frame
void Update () {

}
void OnGUI () {

			if ( Premenne.GameEnd ) {
			
			
			scale.y = Screen.height/originalHeight;
			scale.x = scale.y;
			scale.z = 1f;
		
			 float scaleX =  Screen.width / originalWidth;
			 Matrix4x4 savedMatrix = GUI.matrix;
    		// Scales uniformly by screen height and shifts the layout to center it horizontally.
    		// On a 1280x720 screen the scale is 0.9375, the layout becomes 960 wide, and the shift
    		// is (1.25 − 0.9375) / 2 × 1024 = 160 px.
    		GUI.matrix = Matrix4x4.TRS(new Vector3((scaleX - scale.y) / 2f * originalWidth, 0, 0), Quaternion.identity, scale);
		GUI.skin = gameoverSkin;
		     
			if (Main.Episode_played == 1 ) {
        	GUI.Label(new Rect(530, 238, 190, 100), "" + Main.SCORE_BEST_Episode1);
			}
			if (Main.Episode_played == 2 ) {
        	GUI.Label(new Rect(530, 238, 190, 100), "" + Main.SCORE_BEST_Episode2);
			}
			
			if (Main.Episode_played == 3 ) {
        	GUI.Label(new Rect(530, 238, 190, 100), "" + Main.SCORE_BEST_Episode3);
			}
			
			if (Main.Episode_played == 4 ) {
        	GUI.Label(new Rect(530, 238, 190, 100), "" + Main.SCORE_BEST_Episode4);
			}
			
			if (Main.Episode_played == 5 ) {
        	GUI.Label(new Rect(530, 238, 190, 100), "" + Main.SCORE_BEST_Episode5);
			}
        	GUI.Label(new Rect(530, 323,190, 100), "" + PadSkript.score);
	
	// The saved matrix is restored so later GUI code is not drawn through this transform.
	GUI.matrix = savedMatrix;
		}
	}

		
	IEnumerator SaveScore( string Epizode ){
		// Posts the hash, game name, episode and the score as read at send time. The yield waits
		// for the reply, and the request is disposed whether it fails or succeeds.
		WWWForm form = new WWWForm();
            form.AddField("myform_hash", hash);
            form.AddField("myform_hra", hra);
            form.AddField("myform_epizode", Epizode);
            form.AddField("myform_score", PadSkript.score);

            WWW download = new WWW(URLS,form);
            yield return download;	
			
			if(download.error != null) 
				{
					print(download.error);
					download.Dispose();
				} else {
					Debug.Log(download.text);
					download.Dispose();
					
				}
			}
		



}
