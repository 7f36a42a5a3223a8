using UnityEngine;

public class ShortLightSkript : MonoBehaviour {
    public static float LightTime = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // At 4 per second, LightTime 1 hides the renderer after about 0.25 s.
	    if(LightTime > 0)
        {
            LightTime -= 4 * Time.deltaTime;
            if(LightTime < 0)
            {
                renderer.enabled = false;
                LightTime = 0;
            }
        }
	}
}
