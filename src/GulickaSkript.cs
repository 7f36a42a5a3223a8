using UnityEngine;

/// <summary>
/// Ball: keeps its speed in a range, plays hit sounds, shows a short light at contacts, and costs a
/// life when it dies.
/// </summary>
public class GulickaSkript : MonoBehaviour {

private AudioSource audioWall;
private AudioSource audioFireWall;
private AudioSource audioBrick;

    // How fast the ball is going to be. 
    public static float gspeed = 800f ; 

    /// <summary>
    /// Speeds are in distance per physics step: 800 times fixedDeltaTime, e.g. 16 at 0.02 s. They
    /// are fixed when the class loads, so a later step length change does not move them.
    /// </summary>
    public float gspeed_MIN = 1 * gspeed/(1F/Time.fixedDeltaTime) ;
	
	public static float gspeed_MIN_TOTAL = 1.5f * gspeed/(1F/Time.fixedDeltaTime);
	public static float gspeed_MAX = 4 * gspeed/(1F/Time.fixedDeltaTime);

void Start () {
	AudioSource[] playedAudio = GetComponents<AudioSource>();
		audioWall = playedAudio[0];
		audioFireWall = playedAudio[1];
		audioBrick = playedAudio[2];
	}

// Update is called once per frame
void Update () {
}
    void FixedUpdate () {

// Kinematic balls, such as one held on the paddle, are not speed-limited.
if (!this.rigidbody.isKinematic) {

		if ( gspeed_MIN < gspeed_MIN_TOTAL ) {
			// The minimum goes up 0.01 each physics step, to 1.5 times the start value, so the
			// ball speeds up over time.
			gspeed_MIN += 0.01f;
			}

        // If the magnitude of the velocity is different than the set speed we do our magic
        // Quanity Comparisons: MagicNumber vs. ObjectInfo      

        if (rigidbody.velocity.magnitude < gspeed_MIN) {
            // If the ball is slower than expected we recalculate the velocity based on the same direction but with our magic number.
            // Quantity Manipulation: ObjectInfo -> MagicNumber
            rigidbody.velocity = rigidbody.velocity.normalized*gspeed_MIN;
		} else if (rigidbody.velocity.magnitude > gspeed_MAX) {
			rigidbody.velocity = rigidbody.velocity.normalized*gspeed_MAX;
		
		}

}

    }


    void OnCollisionEnter( Collision col) {
		// This is called when there is a collision of any collider
		foreach (ContactPoint contact in col.contacts) {
        if (contact.thisCollider == collider) {

if (contact.otherCollider.gameObject.tag != "tehla") {
				if ( Premenne.ZapnutyFireball ) {
					Shake.shakeInt = 3;
				if (Main.SETTING_Sound){
					// Bigger balls sound lower: pitch drops by half the scale above 0.7, around a
					// random 0.9 to 1.1.
					audioFireWall.pitch = Random.Range(90f,110f)/100f-(transform.localScale.x-0.7f)/2;
				audioFireWall.Play();
				}
				}else if (Main.SETTING_Sound){
					audioWall.pitch = Random.Range(90f,110f)/100f-(transform.localScale.x-0.7f)/2;
				audioWall.Play();
				}
				
			}
				if (contact.otherCollider.gameObject.tag == "tehla") {
				if (Main.SETTING_Sound){
					audioBrick.pitch = Random.Range(90f,110f)/100f-(transform.localScale.x-0.7f)/2;
				
				audioBrick.Play();
				}
				
			}			        
		
		
		
		
		// Each contact moves the one shared ShortLight and lights it for 0.1 s.
		ShortLightSkript.LightTime = 0.1f;
		GameObject light = GameObject.Find("ShortLight");
		light.transform.position = contact.point;
		light.renderer.enabled = true;
		}
		}
		
		}
         public void Die() {
         GameObject jehoPaddle = GameObject.Find ("Padlicka");
		 PadSkript myPadlo = jehoPaddle.GetComponent<PadSkript>();
		 // The life is taken before the ball is destroyed; the paddle object must be present.
		 myPadlo.LoseLife();

        Destroy (gameObject);
		Debug.Log("Destroy ball"); 
		
     }
}
