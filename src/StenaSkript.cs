/*
 * A wall that, for each contact of a ball with its own collider, adds a random push of 0 to 10 in
 * x and y, nudging the ball's path.
 */
using UnityEngine;

public class StenaSkript : MonoBehaviour {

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

                
                contact.otherCollider.rigidbody.AddForce(Random.Range(0f,10f), Random.Range(0f,10f),0);
            }
        }
    }
}
