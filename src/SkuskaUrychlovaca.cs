using UnityEngine;

public class SkuskaUrychlovaca : MonoBehaviour {
    public AudioClip[] blipAudio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision col)
    {
        foreach (ContactPoint contact in col.contacts)
        {
            if (contact.thisCollider == collider && contact.otherCollider.gameObject.tag == "Lopta")
            {
                if (Premenne.ZapnutyFireball == true)
                {
                    Shake.shakeInt = 3;
                    AudioSource.PlayClipAtPoint(blipAudio[1], transform.position);
                }
                else { AudioSource.PlayClipAtPoint(blipAudio[0], transform.position); }
                
                // Boost: pushes the ball along its own velocity with 40 times its size, once a hit
                // however many contact points it has.
                GameObject lopta = contact.otherCollider.gameObject;

                Vector3 pohyb = lopta.rigidbody.velocity;
                lopta.rigidbody.AddForce(pohyb.x*40,pohyb.y*40,pohyb.z *40);
                break;
            }
        }
    }
}
