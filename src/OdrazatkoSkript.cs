using UnityEngine;

/// <summary>
/// Moves the object back and forth along waypoints in a loop, taking duration seconds per segment.
/// </summary>
public class OdrazatkoSkript : MonoBehaviour {
    
    public Transform[] waypoints;
    public float duration = 1f;
	
	private Vector3 startPoint;
	private Vector3 endPoint;
	
	private float startTime;
	
	private int targetwaypoint;
	
	// Use this for initialization
	void Start () {
	
		 startPoint = transform.position;
		 startTime  = Time.time;
		 
		 // With no waypoints the component turns itself off instead of indexing an empty array.
		 if (waypoints.Length <=0)
		 {
			Debug.Log("No waypoints found");
			enabled = false;
		    return;
		 }
		 
		targetwaypoint = 0;
		endPoint = waypoints[targetwaypoint].position;
}
	
	// Update is called once per frame
	void Update () {
	
		// duration must be above zero; t runs from 0 to 1 over each segment.
		float t = (Time.time - startTime) / duration;
		
		// Move from the current waypoints to the next waypoints.
		transform.position = Vector3.Lerp(startPoint, endPoint, t);
		
		// Overshoot past t = 1 is dropped, because the next segment restarts from the current
		// time.
		if (t >= 1) {
		  // Start counting from now
		  startTime = Time.time;   
		  
		  // Go to the next waypoint.
		  targetwaypoint++;
		  // Wraps back to waypoint 0 after the last one, so the path loops.
		  targetwaypoint %= waypoints.Length;
		
		  // Set new waypoint
		  startPoint = endPoint;
		  endPoint = waypoints[targetwaypoint].position;
		}
	
	}
	
	void OnCollisionEnter (Collision col)
    {   		
    }
	
}
