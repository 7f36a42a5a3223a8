/*
 * Handles level end and the background music for the object that balls fall into. Each frame it
 * counts objects tagged "tehla". When that count changes to zero, it clears balls, lights and
 * power-ups, then after a short wait shows the next-level menu, freezes time and swaps the speed
 * music for the victory track. It also ramps the speed music up while Premenne.ZapnutyFireball is
 * set and back down afterwards. Its trigger kills any ball that enters.
 */
using UnityEngine;
using System.Collections;

public class DeathSkript : MonoBehaviour {
	public AudioClip[] blipAudio ;
	private AudioSource audioVictory;
	private AudioSource audioSpeedMusic;
	private AudioSource audioStart;
	

	int starter = 0;
	public static bool silence = false;
	public static bool SETTING_Tilt2;
	

	int poctehiel;
	void Start () {
		
		
		// The object must have at least three AudioSources, in the order victory, speed music,
		// start.
		AudioSource[] playedAudio = GetComponents<AudioSource>();
		audioVictory = playedAudio[0];
		audioSpeedMusic = playedAudio[1];
		audioStart = playedAudio[2];

		// Volume 0.2 and pitch 0.5 are the resting level that the ramps in Update return to.
		audioSpeedMusic.volume = 0.2f;
		audioSpeedMusic.pitch = 0.5f;

	if (Main.SETTING_Sound){	
		audioSpeedMusic.Play();
		}
		
		
		
	}

	public void PlayStart(){
		
		
		if (Main.SETTING_Sound){	
			audioStart.Play();
		}
	}
	
	public void PlaySpeedMusicStop () {
		
		if (Main.SETTING_Sound && audioSpeedMusic.isPlaying){
		audioSpeedMusic.Stop ();
		
		}
	}
	
	public void PlayVictoryStart () {
			if (Main.SETTING_Sound){
			audioVictory.Play();
		}
	}
	public void PlayVictoryStop () {

		if (Main.SETTING_Sound && audioVictory.isPlaying){
			audioVictory.Stop();
		}
	}
	
	
	/// <summary>
	/// The wait runs in scaled time, and timeScale is set to 0 only after it ends. If time were
	/// frozen first, the wait would never finish.
	/// </summary>
	IEnumerator endpauza( float p ){
		yield return new WaitForSeconds (p);
		GameObject btnmenuwin = GameObject.Find("NextLevelMenu");
		GameObject btnmenu = GameObject.Find("NextDotykMenu");
		GameObject planeclear = GameObject.Find("PlaneClear");
		GameObject btnback = GameObject.Find("NextDotykBack");	
		btnback.renderer.enabled = true;
		btnmenuwin.renderer.enabled = true;
		planeclear.renderer.enabled = true;
		btnback.collider.enabled = true;
		btnmenu.renderer.enabled = true;
		btnmenu.collider.enabled = true;
		Time.timeScale = 0f;
		PlaySpeedMusicStop();
		PlayVictoryStart();
		
		
		
	}
	
	void novyEnd(){
		PadSkript pad = GameObject.Find ("Padlicka").GetComponent<PadSkript>();
		pad.ClearBall();
		GameObject[] lopty = GameObject.FindGameObjectsWithTag("Lopta");
        foreach (GameObject lopta in lopty) {
		
		ParticleSkript particleskript =  lopta.GetComponentInChildren<ParticleSkript>();
		particleskript.FireStop();
		
		lopta.transform.localScale = new Vector3(0.7F, 0.7F, 0.7F);
		}
		
		
		GameObject[] fakelight = GameObject.FindGameObjectsWithTag("Fakelighty");
        foreach (GameObject light in fakelight) {
		light.renderer.enabled = false;
		}
		
		
		GameObject padd = GameObject.Find("Padlicka");
		Vector3 scale = padd.transform.localScale;
        scale.x = 5.0f;
        padd.transform.localScale = scale;
		
		// Destroys power-ups tagged TypPowerUp1 through TypPowerUp9, then those tagged
		// TypPowerUpx1.
		for (int c= 1; c <= 9; c++){
		GameObject[] powerups = GameObject.FindGameObjectsWithTag("TypPowerUp"+ c);
        foreach (GameObject power in powerups) {
            Destroy (power);
        }}
		
		GameObject[] powerups2 = GameObject.FindGameObjectsWithTag("TypPowerUpx1");
        foreach (GameObject power in powerups2) {
            Destroy (power);
        }
		
		
		
		StartCoroutine(endpauza(0.7f));
		
	}
		
	// Update is called once per frame
	void Update () {
	
		// poctehiel starts at 0, so a level that has no bricks on its first frame never triggers
		// the end. Otherwise novyEnd runs once each time the count changes to zero.
		int quantity = GameObject.FindGameObjectsWithTag("tehla").Length;
		if (poctehiel != quantity) {
		Debug.Log ("Pocet tehiel: " + quantity);
			poctehiel = quantity;

			if (poctehiel == 0) {
			novyEnd ();
			
			}
		}







		if (Premenne.ZapnutyFireball) {

			if (starter == 0) {
				starter = 1 ;
			}


			// Ramp up: starting from 0.2 and 0.5, volume reaches its cap after 1.6 s, when pitch
			// is at 0.98. The volume cap also snaps pitch to 1.
			if (starter == 1){
			audioSpeedMusic.volume +=  0.5f*Time.deltaTime;
			audioSpeedMusic.pitch += 0.3f*Time.deltaTime;
			if (audioSpeedMusic.volume>1) {
			audioSpeedMusic.volume = 1 ;
			audioSpeedMusic.pitch = 1;
			}
			if (audioSpeedMusic.pitch>1) audioSpeedMusic.pitch = 1;
		}

		}
		if (!Premenne.ZapnutyFireball) {
		// Fades at 0.5 per second until volume reaches 0.2, then restores the resting pitch and
		// clears starter. This means the fade runs only after a ramp up.
		if (starter == 1){
			audioSpeedMusic.volume -=  0.5f*Time.deltaTime;
			audioSpeedMusic.pitch -=  0.5f*Time.deltaTime;
			if (audioSpeedMusic.volume <= 0.2f) {
					audioSpeedMusic.volume = 0.2f ;
					audioSpeedMusic.pitch = 0.5f ;
					starter = 0 ;
			}
		}
		// silence is a public static flag. It fades at 0.7 per second on top of any ramp-down and
		// clears itself at the floor.
		if (silence) {
		audioSpeedMusic.volume -=  0.7f*Time.deltaTime;
			audioSpeedMusic.pitch -=  0.7f*Time.deltaTime;
			if (audioSpeedMusic.volume <= 0.2f) {
					audioSpeedMusic.volume = 0.2f ;
					audioSpeedMusic.pitch = 0.5f ;
					silence = false ;

			}
		
		}
		}
		}


	
	void OnTriggerEnter(Collider other) {
		
		if (Main.SETTING_Sound){
		AudioSource.PlayClipAtPoint (blipAudio [0], (transform.position));
		}
		
		 // Die takes a life through the paddle's PadSkript and destroys the ball. Any other
		 // collider only plays the sound.
		 GulickaSkript gulicka = other.GetComponent<GulickaSkript>();

     if (gulicka) {
		 gulicka.Die();
		 }

		
		}
}
