/*
 * Drives the player's paddle in a brick-breaking game: it moves from tilt, touch or keyboard
 * input, keeps a ball resting on it until launch, and while the magnet power-up is on it catches
 * balls and releases them on command. It also owns the static score and lives and counts the balls
 * in play through AddBall and LoseLife. When that count reaches zero it strips power-ups and
 * either respawns a ball or ends the game. OnLevelWasLoaded resets the menus, spawns the first
 * ball and builds the episode and level title that OnGUI shows until launch. The Dotystart start
 * button is shown whenever a ball waits on the paddle and hidden on each launch.
 */
using UnityEngine;
using System.Collections;

public class PadSkript : MonoBehaviour {
	/// <summary>
	/// Static launch request, read by Update alongside the Jump button and cleared there when a
	/// ball leaves the paddle.
	/// </summary>
	public static bool StartTouched = false;
    public static float PadSpeed = 15.0f;
    public GameObject ballPrefab;
    /// <summary>
    /// Ball spawned by SpawnBall that rides on the paddle until it is launched; null while no ball
    /// waits.
    /// </summary>
    private GameObject atachedBall;
    /// <summary>
    /// Ball held by the magnet; it is static and is set in OnCollisionEnter while the magnet is on.
    /// </summary>
    public static GameObject magnetBall;
    /// <summary>
    /// Static, so lives and score survive scene loads; loading a Level 1 scene sets lives back to
    /// 3.
    /// </summary>
    public static int lives = 3;
    public static int score = 0;
    /// <summary>
    /// Balls currently in play: AddBall raises it, LoseLife lowers it, and a life is lost only when
    /// it reaches zero.
    /// </summary>
    private int pocetLopt = 0;
    private bool magnetOn = false;
    public GUISkin scoreboardSkin ;
	public GUISkin scoreboardSkin2 ;
    public AudioClip[] blipAudio;
    public Material[] materialsToBeChanged;
	public Texture2D texturagui ;
	public Texture2D texturapause ;
	
    private Vector3 scale;
    /// <summary>
    /// Offset from the caught ball to the paddle, taken at the catch so the ball keeps the same
    /// spot on the paddle while the paddle moves.
    /// </summary>
    private Vector3 magnetVector;
    /// <summary>
    /// Velocity used to relaunch the magnet ball: its velocity at the catch plus a sideways push
    /// that depends on where it hit.
    /// </summary>
    private Vector3 magnetZrychlenie;
	/// <summary>
	/// Flash flags: a value of 1 makes OnGUI draw the score or lives with the second skin until the
	/// matching coroutine clears it.
	/// </summary>
	private int BigP = 0;
	private int BigL = 0;
	/// <summary>
	/// True from level load until launch; while it is true and the game is not paused, OnGUI shows
	/// the episode and level title.
	/// </summary>
	private bool nazovlevela = false;
	/// <summary>
	/// Design resolution from which OnGUI scales every label rectangle.
	/// </summary>
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f ;
	string epi = "";
	string lev = "";
	


    void Start()
    {

        audio.Stop();


    }
    
	
    /// <summary>
    /// Switches to the magnet material and, in episode 4, reveals the AAMAgnet object; balls are
    /// actually caught in OnCollisionEnter while magnetOn is set.
    /// </summary>
    public void StartMagnet()
    {
        magnetOn = true;
        gameObject.renderer.material = materialsToBeChanged[1];
		if (Main.SETTING_Sound)
		{
         audio.Play();
		}
        if (Main.Episode_played == 4)
        {
           GameObject obj = GameObject.Find("AAMAgnet");
           obj.renderer.enabled = true;
           obj.collider.enabled = true;

        }

        Debug.Log("Zapnutie magnetu");
    }
	
	
	/// <summary>
	/// Does nothing unless the magnet is on, so repeated calls are harmless. Otherwise it frees
	/// every TrapBall-tagged ball by making it dynamic, retagging it Lopta and pushing it along
	/// SkuskaMagnetu.zrychlenie times 50. It then restores the normal material, throws the held
	/// magnet ball with a random upward force of 50 to 300 and hides the start button.
	/// </summary>
	public  void StopMagnet()
    {
        if (magnetOn)
        {
            if (Main.Episode_played == 4)
            {
            GameObject obj = GameObject.Find("AAMAgnet");
            obj.renderer.enabled = false;
            obj.collider.enabled = false;

            }
        GameObject[] lopty = GameObject.FindGameObjectsWithTag("TrapBall");
        foreach (GameObject lopta in lopty)
        {
			if (lopta.rigidbody.isKinematic)
				lopta.rigidbody.isKinematic = false;
	        lopta.tag = "Lopta";
	        Vector3 pov = SkuskaMagnetu.zrychlenie;
	        lopta.rigidbody.AddForce(pov.x * 50, pov.y * 50, pov.z * 50);
        }
        
        if (Main.SETTING_Sound)
        	audio.Stop();
        
        gameObject.renderer.material = materialsToBeChanged[0];
        
        if (magnetBall)
        {
            magnetBall.rigidbody.isKinematic = false;
            // The sideways force follows the current Horizontal axis, so a direction held when the
            // magnet ends steers the released ball.
            magnetBall.rigidbody.AddForce(300.0f * Input.GetAxis("Horizontal"), Random.Range(50.0f, 300.0f), 0);
            magnetBall = null;
        }
		GameObject tap = GameObject.Find("Dotystart") ;
		tap.renderer.enabled = false ;
		tap.collider.enabled = false ;

        Debug.Log("Vypnutie magnetu");
            // Cleared last, after every release step, so the guard above stays true for the whole
            // block.
            magnetOn = false;
        }
            
    
    }

        
    /// <summary>
    /// Resets the ball count and drops any magnet hold; the next SpawnBall raises the count again
    /// through AddBall.
    /// </summary>
    public  void ClearBall()
    {
        pocetLopt = 0;
        StopMagnet();
        Debug.Log("Vynulovanie poctu lopt:" + pocetLopt);
    }

    public void AddBall()
    {
        pocetLopt++;
        Debug.Log("Priratanie lopty:" + pocetLopt);
    }


   /// <summary>
   /// Runs after each scene load: it hides the next-level and pause menus and their touch buttons,
   /// spawns the first ball, then builds the title strings from the scene name.
   /// </summary>
   public void OnLevelWasLoaded(int level)
    {
		nazovlevela = true ;
		
		GameObject nextlevel = GameObject.Find("NextLevelMenu") ;
		GameObject pause = GameObject.Find("PauseMenuWin") ;

		
		GameObject nextlevelt = GameObject.Find("NextDotykMenu");
		GameObject nextbackt = GameObject.Find("NextDotykBack");
		GameObject yest = GameObject.Find("NextDotykYes") ;
		GameObject not = GameObject.Find("NextDotykNo");
		GameObject plane = GameObject.Find("PlaneClear") ;
		
		plane.renderer.enabled = false ;
		
		nextlevel.renderer.enabled = false ;
		pause.renderer.enabled = false ;

		yest.collider.enabled = false ;
		not.collider.enabled = false ;
		nextbackt.collider.enabled = false ;
		nextlevelt.collider.enabled = false ;
		
		yest.renderer.enabled = false ;
		not.renderer.enabled = false ;
		nextbackt.renderer.enabled = false ;
		nextlevelt.renderer.enabled = false ;
		
		
		
		GameObject menut = GameObject.Find("DotykMenu");
		GameObject backt = GameObject.Find("DotykBack");

		backt.collider.enabled = false ;
		menut.collider.enabled = false ;
		
		backt.renderer.enabled = false ;
		menut.renderer.enabled = false ;
		        SpawnBall();
		        // Each test is a substring search of the scene name, so E2_level3 gives Episode 2
		        // and Level 3. A name that matches nothing leaves the previous strings in place.
		        if (Application.loadedLevelName.IndexOf("E1_") != -1)
		{
			epi = "Episode 1" ;
		}
		if (Application.loadedLevelName.IndexOf("E2_") != -1)
		{
			epi = "Episode 2" ;
		}
		if (Application.loadedLevelName.IndexOf("E3_") != -1)
		{
			epi = "Episode 3" ;
		}
		if (Application.loadedLevelName.IndexOf("E4_") != -1)
		{
			epi = "Episode 4" ;
		}
		if (Application.loadedLevelName.IndexOf("E5_") != -1)
		{
			epi = "Episode 5" ;
		}
		
		
		if (Application.loadedLevelName.IndexOf("level1") != -1)
		{
			lev = "Level 1" ;
		}
		if (Application.loadedLevelName.IndexOf("level2") != -1)
		{
			lev = "Level 2" ;
		}
		if (Application.loadedLevelName.IndexOf("level3") != -1)
		{
			lev = "Level 3" ;
		}
		if (Application.loadedLevelName.IndexOf("level4") != -1)
		{
			lev = "Level 4" ;
		}
		if (Application.loadedLevelName.IndexOf("level5") != -1)
		{
			lev = "Level 5" ;
		}
		if (Application.loadedLevelName.IndexOf("level6") != -1)
		{
			lev = "Level 6" ;
		}
		if (Application.loadedLevelName.IndexOf("level7") != -1)
		{
			lev = "Level 7" ;
		}
		if (Application.loadedLevelName.IndexOf("level8") != -1)
		{
			lev = "Level 8" ;
		}
		if (Application.loadedLevelName.IndexOf("level9") != -1)
		{
			lev = "Level 9" ;
		}
		// Checked after level1 so that it wins: a name such as E1_level10 also contains level1,
		// and this later assignment overwrites Level 1 with Level 10.
		if (Application.loadedLevelName.IndexOf("level10") != -1)
		{
			lev = "Level 10" ;
		}
		
		// Lives are reset only at the first level; every other level carries the static count
		// over.
		if (lev == "Level 1")
		{
			lives = 3 ;
		}
        Premenne.ZapnutyFireball = false;
		// Tilt steering does not need the left and right touch buttons, so they are hidden and
		// made unclickable.
		if (Main.SETTING_Tilt)
		{
		GameObject tap = GameObject.Find("Dotyklavy") ;
		tap.renderer.enabled = false ;
		tap.collider.enabled = false ;
		
		GameObject tap2 = GameObject.Find("Dotykpravy") ;
		tap2.renderer.enabled = false ;
		tap2.collider.enabled = false ;
			
		}
		// Restores normal time in case the previous scene was left while paused.
		Time.timeScale = 1 ;
	}
		

		
		
		/// <summary>
		/// Clears the score flash after 0.05 s. WaitForSeconds counts scaled time, so with
		/// timeScale at 0 the flash stays until play resumes.
		/// </summary>
		IEnumerator pauzaPoint() {
		yield return new WaitForSeconds(0.05f);
		 BigP = 0 ;
		}
		
		IEnumerator pauzaLife() {
		yield return new WaitForSeconds(0.05f);
		 BigL = 0 ;
		}
		
		

    /// <summary>
    /// Adds v to the static score and starts a flash; each call starts its own clearing coroutine.
    /// </summary>
    public void AddPoint(int v)
    {
        score += v;
		BigP = 1 ;
		StartCoroutine(pauzaPoint()) ;
	

    }

    public void AddLife()
    {
        lives++;
		BigL = 1 ;
		StartCoroutine(pauzaLife()) ;
        Debug.Log("Pridany zivot");
    }

    /// <summary>
    /// Called when a ball is lost. Only the loss of the last ball costs a life and resets the
    /// round: TypPowerUp power-ups are destroyed, fire effects stop, balls shrink back to 0.7, fake
    /// lights are hidden, every brick's trigger stops and the paddle width returns to 5.
    /// </summary>
    public void LoseLife()
    {
        pocetLopt--;
        Debug.Log("Odratanie lopty:" + pocetLopt);
        if (pocetLopt == 0)
        {
            
            lives--;
            StopMagnet();

        // Builds the tags TypPowerUp1 through TypPowerUp9; the x1 tag is cleared separately below.
        for (int i = 1 ; i<=9 ; i++)
		{
		GameObject[] powerups = GameObject.FindGameObjectsWithTag("TypPowerUp" + i);
        foreach (GameObject power in powerups)
        Destroy(power);	
        }
        
        GameObject[] powerups2 = GameObject.FindGameObjectsWithTag("TypPowerUpx1");
        foreach (GameObject power in powerups2)
        Destroy(power);	
        

         
        GameObject[] lopty = GameObject.FindGameObjectsWithTag("Lopta");
        foreach (GameObject lopta in lopty)
        {
        ParticleSkript ps = lopta.GetComponentInChildren<ParticleSkript>();
        ps.FireStop();
        lopta.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		}

		
 

		       GameObject[] fakes = GameObject.FindGameObjectsWithTag("Fakelighty");
        foreach (GameObject light in fakes)
        	
        	light.renderer.enabled = false;
        
        	
        
        GameObject[] tehly = GameObject.FindGameObjectsWithTag("tehla");
        foreach (GameObject tehla in tehly)
        {
        	Tehlaskript tsk = tehla.GetComponent<Tehlaskript>();
        	tsk.StopTrigger();
		}
		
		
         
        Vector3 s2 = transform.localScale;
		s2.x = 5; 
		transform.localScale = s2;
		
		
            // The magnet is already off after the earlier call, so this call returns at its guard.
            StopMagnet();
          

            // With lives left, a new ball goes on the paddle; otherwise the music stops, the
            // paddle destroys itself and the game-over window takes over.
            if (lives > 0)
            {
                Debug.Log("Lose life and spawn new bal");
                SpawnBall();
            }
            else
            {
			DeathSkript ds = GameObject.Find("Death").GetComponent<DeathSkript>();
			ds.PlaySpeedMusicStop() ; 
            // Destroy takes effect at the end of the frame, so the lines after it still run.
            Destroy(gameObject);
            GO_window go = GameObject.Find("Game_over_window").GetComponent<GO_window>();
            go.EndGame();
         	   
        	}
        }
    }
    /// <summary>
    /// Places a new ball 0.8 above the paddle, counts it and shows the start button; without a
    /// prefab it does nothing, not even count the ball.
    /// </summary>
    public void SpawnBall()
    {
        if (ballPrefab == null) return;
        atachedBall = (GameObject)Instantiate(ballPrefab, transform.position + new Vector3(0, 0.8f, 0), Quaternion.identity);
        AddBall();
        
		GameObject tap = GameObject.Find("Dotystart") ;
		tap.renderer.enabled = true ;
		tap.collider.enabled = true ;

    }

    /// <summary>
    /// Scales the 1024x768 layout by screen height and centres it horizontally. For a 1280x720
    /// screen the scale is 0.9375 and the offset is (1.25 - 0.9375) / 2 * 1024 = 160, so the
    /// 960-pixel-wide layout sits 160 pixels in from each side.
    /// </summary>
    void OnGUI()
    {
        scale.y = Screen.height/originalHeight;
        scale.x = scale.y;
        scale.z = 1;


              float scaleX = Screen.width/originalWidth;
        // Saved here and restored at the end so the matrix does not leak into other OnGUI code.
        Matrix4x4 savedMatrix = GUI.matrix ;
        

      GUI.matrix = Matrix4x4.TRS(new Vector3((scaleX - scale.y)/ 2f * originalWidth, 0, 0), Quaternion.identity, scale);
        
        // The skin switches per label: the flash skin is used only for a value whose flag is set,
        // then the normal skin comes back.
        GUI.skin = scoreboardSkin;
		if (BigP == 1)
		{
		GUI.skin = scoreboardSkin2 ;
		}
       GUI.Label(new Rect(10, 8, 300, 100), "" + score);
       GUI.skin = scoreboardSkin ;
       GUI.DrawTexture(new Rect(950, 24, 20, 20), texturagui) ;
       GUI.skin = scoreboardSkin ;
       	if (BigL == 1)
		{
		GUI.skin = scoreboardSkin2 ;
		}
       GUI.Label(new Rect(960 + 8, 8, 300, 100), " " + lives);
       		if (nazovlevela && Time.timeScale != 0)
			{
				GUI.skin = scoreboardSkin2 ;
				// Each title line is drawn twice, a black copy 4 units lower and 4 to the right
				// underneath a white one, which gives a drop shadow.
				GUIStyle shad = new GUIStyle(GUI.skin.label);
		shad.normal.textColor = Color.black ;
		GUI.Label(new Rect(originalWidth/2-100 , originalHeight/2-80 + 4, 500, 200), epi, shad);
		shad.normal.textColor = Color.white ;
		GUI.Label(new Rect(originalWidth/2-104 , originalHeight/2-80, 500, 200), epi, shad);
		shad.normal.textColor = Color.black ;
		GUI.Label(new Rect(originalWidth/2-80 , originalHeight/2-80+60+4, 500, 200), lev, shad);
		shad.normal.textColor = Color.white ;
		GUI.Label(new Rect(originalWidth/2-84 , originalHeight/2-80+60, 500, 200), lev, shad);
			}
       
        GUI.matrix =  savedMatrix;
    }


	/// <summary>
	/// Each frame: Tab makes every brick die and Escape forwards a click to the pause button. It
	/// then gets a steering value from tilt or moves the paddle directly from touch, falling back
	/// to the keyboard axis, and finally clamps the position and handles launches of trapped,
	/// attached and magnet balls.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Tab))
		{
		GameObject[] tehly = GameObject.FindGameObjectsWithTag("tehla");
        foreach (GameObject tehla in tehly)
        {
        	Tehlaskript tsk = tehla.GetComponentInChildren<Tehlaskript>();
        	tsk.Die();
		}
		}
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        	// Sends the same OnMouseDown message that a tap on the pause button gets, so Escape
        	// toggles pause through the same path.
        	GameObject tap = GameObject.Find("DotykPause");
        	if (tap != null)
        	tap.SendMessage("OnMouseDown");
        }
		float pad_rych = 0.0f ;
		if (Main.SETTING_Tilt)
		{
			// Tilt: readings within 0.1 of zero are a dead zone; beyond that the reading is
			// multiplied by 8 and clamped to -1..1, so 0.11 gives 0.88 and 0.2 or more gives full
			// speed.
			pad_rych = Input.acceleration.y ;
			if (Mathf.Abs(pad_rych) <= 0.1f)
			{
				pad_rych = 0.0f ;
			}
			else
			{
				pad_rych *= 8 ;
				if (pad_rych > 1)
				pad_rych = 1 ;
				if (pad_rych < -1)
				pad_rych = -1 ;
			}
		}
		else 
		{
            int poc = 0 ;
			GameObject plank = GameObject.Find("Dotyklavy") ;
        	GameObject plank2 = GameObject.Find("Dotykpravy") ;
			bool preruspr = false ;
				
                // Every touch that is not ending this frame is tested; the loop uses its own
                // counter because it may break early.
                while (poc < Input.touchCount) {

                    Touch touch = Input.GetTouch(poc);
                    poc++;
                    if(touch.phase == TouchPhase.Ended) {
                        continue;
                    }
					
					float pos = touch.position.x ;
				
				 
				
				// Maps the touch x to a centred fraction of screen height, with Screen.width / 2
				// as integer division. On 1280x720, x = 1000 gives (1000 - 640) / 720 = 0.5; only
				// fractions within 0.55 of centre are used.
				pos -= Screen.width / 2 ;
				pos /= Screen.height ;
				if (pos >= -0.55f && pos <= 0.55f)
				{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit))
					{
							// A touch on the left or right touch button stops finger steering for
							// this frame.
							if (hit.transform.gameObject == plank || hit.transform.gameObject == plank2)
							{
								preruspr = true ;
								break ;
								
							}
					
						// Scales the fraction to a paddle target in world x, so 0.5 becomes 10.
						pos = pos * 10 * 2 ;
						float pospa = transform.position.x ;
						// The paddle moves toward the finger by at most PadSpeed * deltaTime per
						// frame, which is 0.25 at speed 15 and 60 fps; within 0.1 of the target it
						// stays put.
						if (Mathf.Abs(pos - pospa) >= 0.1f)
						{
						pad_rych = 0.0f ;
					
						
						float prst = pos - pospa ;
						
						if (prst < 0 && prst < PadSpeed * Time.deltaTime * -1)
						prst = PadSpeed * Time.deltaTime * -1 ;
						if (prst > 0 && prst > PadSpeed * Time.deltaTime * 1)
						prst = PadSpeed * Time.deltaTime * 1 ;
						
						transform.Translate(-prst , 0, 0); 
						}
					}
				}
				
                }
                if (preruspr)
                pad_rych = 0 ;
		}
		// When neither tilt nor touch has set a speed, the negated Horizontal axis steers.
		if (pad_rych == 0)
        pad_rych = -Input.GetAxis("Horizontal");
		
		transform.Translate(PadSpeed * Time.deltaTime * pad_rych, 0, 0);
	     	
        Vector3 s = transform.localScale;
        // The bounds shrink as the paddle widens: at width 5 the centre is kept within -7.9 to
        // 7.9.
        s.x = 10.4f - s.x / 2;

        
        if (transform.position.x > s.x)
        {
            transform.position = new Vector3(s.x, transform.position.y, transform.position.z);
        }
        if (transform.position.x < -s.x)
        {
            transform.position = new Vector3(-s.x, transform.position.y, transform.position.z);
        }
        // Launch input releases every TrapBall: each becomes dynamic, is retagged Lopta and is
        // pushed along SkuskaMagnetu.zrychlenie times 50. StartTouched is cleared here only when
        // no ball is attached or held, so the blocks below still see the request.
        if (Input.GetButtonDown("Jump") || StartTouched)
        {
        
        GameObject[] lopty = GameObject.FindGameObjectsWithTag("TrapBall");
        foreach (GameObject lopta in lopty)
        {	
			if (lopta.rigidbody.isKinematic)
				lopta.rigidbody.isKinematic = false;
	        lopta.tag = "Lopta";
	        Vector3 pov = SkuskaMagnetu.zrychlenie;
	        lopta.rigidbody.AddForce(pov.x * 50, pov.y * 50, pov.z * 50);
        	if (atachedBall == null && magnetBall == null)
        	StartTouched = false ;
		GameObject tap = GameObject.Find("Dotystart") ;
		tap.renderer.enabled = false ;
		tap.collider.enabled = false ;
		}
        }
        if (atachedBall)
        {
            // Each frame until launch, the attached ball rides above the paddle centre at its own
            // height plus 0.1.
            float pol = atachedBall.transform.localScale.y + 0.1f;
            atachedBall.rigidbody.position = transform.position + new Vector3(0, pol, 0);

            if (Input.GetButtonDown("Jump") || StartTouched)
            {
            	StartTouched = false ;
            	// On launch this clears the level title, sets DeathSkript.silence, calls PlayStart
            	// on the Death object and hides the start button.
            	DeathSkript.silence  = true ;
            	nazovlevela = false ;
				DeathSkript ds = GameObject.Find("Death").GetComponent<DeathSkript>();
			 ds.PlayStart() ; 
			 	GameObject tap = GameObject.Find("Dotystart") ;
				tap.renderer.enabled = false ;
				tap.collider.enabled = false ;
                atachedBall.rigidbody.isKinematic = false;
                // The sideways force is the Horizontal axis times GulickaSkript.gspeed; the upward
                // force is a random value from 75 to 130.
                atachedBall.rigidbody.AddForce(GulickaSkript.gspeed * Input.GetAxis("Horizontal"), Random.Range(75.0f, 130.0f), 0);
                atachedBall = null;
            }
        }
        if (magnetOn)
        {
            if (magnetBall)
            {
                // Keeps the held ball at its catch offset from the paddle.
                magnetBall.rigidbody.position = transform.position - magnetVector;
                if (Input.GetButtonDown("Jump") || StartTouched)
                {
                	StartTouched = false ;
					GameObject tap = GameObject.Find("Dotystart") ;
					tap.renderer.enabled = false ;
					tap.collider.enabled = false ;

                    magnetBall.rigidbody.isKinematic = false;
                    // The relaunch uses the stored catch velocity scaled by gspeed / 8.
                    float sls = GulickaSkript.gspeed / 8 ;
                    magnetBall.rigidbody.AddForce(magnetZrychlenie.x * sls, magnetZrychlenie.y * sls, magnetZrychlenie.z * sls);
                    magnetBall = null;
                }

            }
        }


    }
    /// <summary>
    /// Public launch path: it frees the attached ball with gspeed as both the sideways multiplier
    /// and the upward force, and the magnet ball with its catch velocity times 50. Unlike Update,
    /// it neither reads nor clears StartTouched.
    /// </summary>
    public void Jump()
    {
    	
        if (atachedBall)
        {
            DeathSkript.silence = true;
            nazovlevela = false ;
			DeathSkript ds = GameObject.Find("Death").GetComponent<DeathSkript>();
			
			 ds.PlayStart() ; 
			 				GameObject tap = GameObject.Find("Dotystart") ;
				tap.renderer.enabled = false ;
				tap.collider.enabled = false ;
                atachedBall.rigidbody.isKinematic = false;
                atachedBall.rigidbody.AddForce(GulickaSkript.gspeed * Input.GetAxis("Horizontal"), GulickaSkript.gspeed, 0);
                atachedBall = null;
            
        }
        if (magnetBall)
        {
	
			GameObject tap = GameObject.Find("Dotystart") ;
			tap.renderer.enabled = false ;
			tap.collider.enabled = false ;
            magnetBall.rigidbody.isKinematic = false;
            magnetBall.rigidbody.AddForce(magnetZrychlenie.x * 50, magnetZrychlenie.y * 50, magnetZrychlenie.z * 50);
            magnetBall = null;
        }
    }

    void FixedUpdate()
    {

    }
    void LateUpdate()
    {

    }
	
    /// <summary>
    /// Only contacts on the paddle's own collider count. A ball is pushed sideways by 300 times its
    /// offset from the centre, so a hit 0.5 right of centre adds 150; any other object plays the
    /// blip sound.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
		
        foreach (ContactPoint contact in col.contacts)
        {
            if (contact.thisCollider == this.collider)
            {
                if (contact.otherCollider.gameObject.tag == "Lopta")
                {

                    float diff = contact.point.x - transform.position.x;
                    contact.otherCollider.rigidbody.AddForce(300 * diff, 0, 0);
                    // Only one ball is held at a time, so any ball already held is released first.
                    // The new ball is then frozen as kinematic, its velocity plus 3 times the
                    // offset is stored for the relaunch, and its offset to the paddle is kept.
                    if (magnetOn)
                    {
						GameObject tap = GameObject.Find("Dotystart") ;
                        if (magnetBall)
                        {
							
							tap.renderer.enabled = false ;
							tap.collider.enabled = false ;
                            magnetBall.rigidbody.isKinematic = false;
                            magnetBall.rigidbody.AddForce(magnetZrychlenie.x* 50, magnetZrychlenie.y*50, magnetZrychlenie.z*50);
                            magnetBall = null;
                        }
                        magnetBall = contact.otherCollider.gameObject;
                        magnetZrychlenie = magnetBall.rigidbody.velocity;
                        magnetZrychlenie.x += 3 * diff;
						
                        magnetVector = new Vector3(transform.position.x - magnetBall.rigidbody.position.x, transform.position.y - magnetBall.rigidbody.position.y, transform.position.z - magnetBall.rigidbody.position.z);
                        
                           magnetBall.rigidbody.isKinematic = true;
						tap.renderer.enabled = true ;
						tap.collider.enabled = true ;

                    }
                    // One bounce and one catch a hit, however many contact points it has.
                    break;
                }
                
                else
                {
                if (Main.SETTING_Sound)
                AudioSource.PlayClipAtPoint(blipAudio[1], transform.position);
                }
            
            }




        }

        

    }
    
}
