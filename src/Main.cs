/*
 * Runs the main menu. On start it restores the unlock level, episode scores and the sound and tilt
 * settings from PlayerPrefs, switches off the matching option buttons, and starts two web
 * requests: one for best scores and one for a banner image. Update keeps the music in step with
 * the sound setting, fades it in, and applies the banner once its download finishes. OnGUI draws
 * the score board only while Select_epizodes is 1. Most fields are static, so menu and level
 * scripts read and write the same values across scenes.
 */
using UnityEngine;
using System;
using System.Collections;
public class Main : MonoBehaviour
{	
	/// <summary>
	/// Started in Start and polled every frame in Update; wwwDone makes sure the result is applied
	/// only once.
	/// </summary>
	private WWW wwwBanner;
    private bool wwwDone = false;
	public static int Posuvanie;
	public static bool SETTING_Sound = true;
	public static bool SETTING_Tilt = false;
	
	private AudioSource audioMusic;
	private Vector3 scale;	
	float originalWidth = 1024;  // due to the way we scale our GUI, the original width and height need to be stored somewhere.
	float originalHeight = 768;	
	
	/// <summary>
	/// This is the highest episode whose scores the board shows, and 1 means only episode 1.
	/// NextLevel only ever raises it and saves it under the UNLOCK key.
	/// </summary>
	public static int UNLOCK_Episode = 1;
	public static int SCORE_Episode1 = 0;
	public static int SCORE_Episode2 = 0;
	public static int SCORE_Episode3 = 0;
	public static int SCORE_Episode4 = 0;
	public static int SCORE_Episode5 = 0;
	
	/// <summary>
	/// Best scores come only from the server reply in GetWWWScore, never from PlayerPrefs, so they
	/// stay 0 until a usable reply arrives.
	/// </summary>
	public static int SCORE_BEST_Episode1 = 0;
	public static int SCORE_BEST_Episode2 = 0;
	public static int SCORE_BEST_Episode3 = 0;
	public static int SCORE_BEST_Episode4 = 0;
	public static int SCORE_BEST_Episode5 = 0;
	
	public static int Episode_played = 1;
	
	/// <summary>
	/// 0 hides the score board and 1 shows it. MenuBack sets 2, which also stops MenuStart's
	/// pending switch from 0 to 1.
	/// </summary>
	public static int    Select_epizodes = 0;
	public static int    Score_this_level = 0;
	public static int    Lives_this_level = 0;
	
	
    public GUISkin scoreboardSkin;
	
	public Texture TexBanner;
	
	void Start() {
		Component[] audios = GetComponents(typeof(AudioSource));
		// Uses the first AudioSource on this object. Volume starts at 0 so that Update can fade
		// the music in.
		audioMusic = (AudioSource)audios[0];
		audioMusic.volume=0;		
		
		// Defaults apply when a key was never saved: episode 1 unlocked, scores 0, sound on, tilt
		// off.
		UNLOCK_Episode = PlayerPrefs.GetInt("UNLOCK", 1);
		SCORE_Episode1 = PlayerPrefs.GetInt("SCORE_E1", 0);
		SCORE_Episode2 = PlayerPrefs.GetInt("SCORE_E2", 0);
		SCORE_Episode3 = PlayerPrefs.GetInt("SCORE_E3", 0);
		SCORE_Episode4 = PlayerPrefs.GetInt("SCORE_E4", 0);
		
		//fix problem unlock
		if ((SCORE_Episode3 > 0) && (UNLOCK_Episode < 4))
		{
			UNLOCK_Episode = 4;
			PlayerPrefs.SetInt("UNLOCK",UNLOCK_Episode);			
		}
		SETTING_Sound = (PlayerPrefs.GetInt("SOUND", 1) == 1);
		if (!SETTING_Sound)
		{
			// These named buttons must exist in the scene, or Find returns null and the next call
			// throws.
			AnimButton animScript = GameObject.Find("ButtonSound").GetComponent<AnimButton>();
			animScript.Boff();
		}
		SETTING_Tilt = (PlayerPrefs.GetInt("TILT", 0) == 1);
	    // With tilt off, ButtonAcc gets Boff; with tilt on, ButtonTouch does. Exactly one of the
	    // two is switched off.
	    if (!SETTING_Tilt)
		{
			AnimButton animScript = GameObject.Find("ButtonAcc").GetComponent<AnimButton>();
			animScript.Boff();
		}
		else
		{
			AnimButton animScript = GameObject.Find("ButtonTouch").GetComponent<AnimButton>();
			animScript.Boff();
		}
		
		StartCoroutine(GetWWWScore("1"));
        wwwBanner = new WWW("http://games.example/banners/banner_deathmetal.png");
	}
	
	
	/// <summary>
	/// Matches a texture with an empty name, an 8 by 8 size and default filter, wrap, anisotropy
	/// and mip bias. Update treats such a texture as a failed banner download. A null texture gives
	/// false.
	/// </summary>
	public static bool isErrorImage(Texture tex){
		if(tex && tex.name == string.Empty && tex.height == 8 && tex.width == 8 && tex.filterMode == FilterMode.Bilinear && tex.anisoLevel == 1 && tex.wrapMode == TextureWrapMode.Repeat && tex.mipMapBias == 0)
			return true;

		return false;
	}
	 
    void Update()
    {		
		// These checks run every frame, so a change to SETTING_Sound from another script starts or
		// stops the music on the next frame.
		if (!audioMusic.isPlaying && SETTING_Sound)
			audioMusic.Play();
		
		if (audioMusic.isPlaying && !SETTING_Sound)
			audioMusic.Stop();
		
        if (wwwBanner.isDone  && !wwwDone){
            wwwDone = true;
			// On a failed download, TexBanner keeps the texture set on the field, and the Banner
			// object receives that texture instead.
			if (!isErrorImage(wwwBanner.texture))
                TexBanner = wwwBanner.texture;

            GameObject banner = GameObject.Find("Banner");
            banner.renderer.material.mainTexture = TexBanner;			
        }			
		
		if ((audioMusic.isPlaying)&&(audioMusic.volume<1))
		{
		 // Volume rises by 0.2 per second, so starting from 0 the music reaches full volume after
		 // about 5 seconds. The clamp stops a long frame from pushing it past 1.
		 audioMusic.volume += 0.2f * Time.deltaTime;
		
		 if (audioMusic.volume>1)
			audioMusic.volume=1;
		}
    }
	
	void OnGUI() {
		
		if ((Main.Select_epizodes==1))
		{
		
			// Scales by screen height only, which keeps the 1024 by 768 layout's shape, then
			// shifts the layout right to centre it. Example: a 2048 by 768 screen gives scale 1
			// and wantedWidth 2, so the shift is (2 - 1) / 2 * 1024 = 512 pixels.
			scale.y = Screen.height/originalHeight;
			scale.x = scale.y;
			scale.z = 1;
			float wantedWidth  = Screen.width/originalWidth;
			
			// Restored at the end of the block, so any later GUI drawing is not scaled.
			Matrix4x4 savedMatrix = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(new Vector3((wantedWidth - scale.y)/2 * originalWidth, 0, 0), Quaternion.identity, scale);
			  
			GUI.skin = scoreboardSkin;  // assigning the skin.
			
			GUIStyle style = new GUIStyle(GUI.skin.label);
		  style.normal.textColor = Color.black;
		  // Two black copies offset by about two pixels are drawn first and the white copy last,
		  // so the white text sits on a dark outline. Drawing the white copy earlier would bury it
		  // under the black ones.
		  GUI.Label( new Rect(277,152,300, 100), "Best: " + SCORE_BEST_Episode1, style );
		 GUI.Label( new Rect(277,252,300, 100), "You : " + SCORE_Episode1, style );
		  GUI.Label( new Rect(274,149,300, 100), "Best: " + SCORE_BEST_Episode1, style );
		 GUI.Label( new Rect(274,249,300, 100), "You : " + SCORE_Episode1, style );
		  
		  style.normal.textColor = Color.white;
		  GUI.Label( new Rect(275,150,300, 100), "Best: " + SCORE_BEST_Episode1, style );
		 GUI.Label( new Rect(275,250,300, 100), "You : " + SCORE_Episode1, style );
		
		  // Each later episode's scores appear only once UNLOCK_Episode is at least that episode's
		  // number; for example, episode 3 needs 3 or more.
		  if (Main.UNLOCK_Episode>1)
		  {
		  style.normal.textColor = Color.black;
		  GUI.Label( new Rect(576,255,300, 100), "Best: " + SCORE_BEST_Episode2, style );
		 GUI.Label( new Rect(576,355,300, 100), "You : " + SCORE_Episode2, style );
		  GUI.Label( new Rect(579,251,300, 100), "Best: " + SCORE_BEST_Episode2, style );
		 GUI.Label( new Rect(579,351,300, 100), "You : " + SCORE_Episode2, style );
		  
		  style.normal.textColor = Color.white;
		  GUI.Label( new Rect(577,253,300, 100), "Best: " + SCORE_BEST_Episode2, style );
		 GUI.Label( new Rect(577,353,300, 100), "You : " + SCORE_Episode2, style );
		  }
		  
		  if (Main.UNLOCK_Episode>2)
		  {
		  style.normal.textColor = Color.black;
		  GUI.Label( new Rect(274,369,300, 100), "Best: " + SCORE_BEST_Episode3, style );
		 GUI.Label( new Rect(274,469,300, 100), "You : " + SCORE_Episode3, style );
		  GUI.Label( new Rect(277,366,300, 100), "Best: " + SCORE_BEST_Episode3, style );
		 GUI.Label( new Rect(277,466,300, 100), "You : " + SCORE_Episode3, style );
		  
		  style.normal.textColor = Color.white;
		  GUI.Label( new Rect(275,367,300, 100), "Best: " + SCORE_BEST_Episode3, style );
		 GUI.Label( new Rect(275,467,300, 100), "You : " + SCORE_Episode3, style );
		  }
		  
		  if (Main.UNLOCK_Episode>3)
		  {
		  style.normal.textColor = Color.black;
		  	GUI.Label( new Rect(576,472,300, 100), "Best: " + SCORE_BEST_Episode4, style );
		 GUI.Label( new Rect(576,572,300, 100), "You : " + SCORE_Episode4, style );
		  GUI.Label( new Rect(579,469,300, 100), "Best: " + SCORE_BEST_Episode4, style );
		 GUI.Label( new Rect(579,569,300, 100), "You : " + SCORE_Episode4, style );
		  
		  style.normal.textColor = Color.white;
		  GUI.Label( new Rect(577,470,300, 100), "Best: " + SCORE_BEST_Episode4, style );
		 GUI.Label( new Rect(577,570,300, 100), "You : " + SCORE_Episode4, style );
		  }
		  
		  
		  GUI.matrix = savedMatrix;
		}  
    }			
	  
	/// <summary>
	/// Posts the game and episode fields to the score server and waits for the reply. On success it
	/// fills four best scores from a dash-separated list. Example: a reply of 120-80-x-15 gives
	/// 120, 80, 0 and 15, because TryParse writes 0 when a field does not parse. Request errors are
	/// only printed.
	/// </summary>
	private IEnumerator GetWWWScore(string Epizode) 
	{
		WWWForm form = new WWWForm(); //here you create a new form connection
        
        form.AddField( "myform_hash", "hashcode" ); //with this you can add strings to the POST call, imagine it as the ? in a GET call
        form.AddField( "myform_hra",   "DeathMetal" );   //you can add as many strings as you like (="&test=test2&test3=test4...")
		form.AddField( "myform_epizode",   Epizode);   //you can add as many strings as you like (="&test=test2&test3=test4...")
        
        WWW ww = new WWW( "http://games.example/check_scores_new.php", form ); //here we create a var called 'ww' and we sync with our URL and the form
        
		yield return ww; // Waits until the download is done
        if (ww.error != null) {
            print(ww.error);
            ww.Dispose();
		} else {
			// The server reply is expected to hold at least four values split by '-'; with fewer
			// the best scores keep their previous values too.
			string[] playerData = ww.text.Split('-');
			if (playerData.Length < 4) {
				ww.Dispose();
				yield break;
			}
			
			int.TryParse(playerData[0], out SCORE_BEST_Episode1);
			int.TryParse(playerData[1], out SCORE_BEST_Episode2);
			int.TryParse(playerData[2], out SCORE_BEST_Episode3);
			int.TryParse(playerData[3], out SCORE_BEST_Episode4);
			

			ww.Dispose();
			
		
        }
    }
	
}
