/*
 * Magnet part of the paddle. When a ball touches this collider, a sound plays (a louder one with a
 * shake in fire mode). Every ball already held is released with 50 times the velocity stored in
 * zrychlenie. The new ball is then frozen as kinematic, tagged "TrapBall", and its velocity saved,
 * and the "Dotystart" object is shown and made solid.
 */
using UnityEngine;

public class SkuskaMagnetu : MonoBehaviour {
    GameObject trapBall;
    /// <summary>
    /// Velocity of the last trapped ball, shared by all instances. It is used as the launch
    /// direction when that ball is released.
    /// </summary>
    public static Vector3 zrychlenie;
    public AudioClip[] blipAudio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter (Collision col)
    {
        foreach(ContactPoint contact in col.contacts)
        {
            // Only contacts on this object's own collider with a ball count.
            if(contact.thisCollider == collider && contact.otherCollider.gameObject.tag == "Lopta")
            {
                if (Premenne.ZapnutyFireball == true)
                {
                    Shake.shakeInt = 3;
                    AudioSource.PlayClipAtPoint(blipAudio[1], transform.position);
                }
                else { AudioSource.PlayClipAtPoint(blipAudio[0], transform.position); }
               
                GameObject dotystart = GameObject.Find("Dotystart");
                GameObject[] traplopty = GameObject.FindGameObjectsWithTag("TrapBall");
                // Held balls are released before the new capture, so they launch with the velocity
                // stored at their own capture. Capturing first would overwrite it.
                foreach(var lopta in traplopty)
                {
                    if (lopta.rigidbody.isKinematic == true)
                    {
                        lopta.rigidbody.isKinematic = false;
                    }
                    lopta.tag = "Lopta";
                    lopta.rigidbody.AddForce(zrychlenie.x * 50, zrychlenie.y * 50, zrychlenie.z * 50);
                }
                trapBall = contact.otherCollider.gameObject;
                // The velocity is saved before isKinematic is set, while the ball still has its
                // motion.
                zrychlenie = trapBall.rigidbody.velocity;
                trapBall.rigidbody.isKinematic = true; 
                trapBall.tag = "TrapBall";
                trapBall = null;
                dotystart.renderer.enabled = true;
                dotystart.collider.enabled = true;

            }
            else
            {
                
            }
        }
    }
}
