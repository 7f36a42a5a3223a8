using UnityEngine;

public class ParticleSkript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	   
	}
	
    /// <summary>
    /// Fireball state is one global flag, so stopping any ball's effect clears it for all balls.
    /// </summary>
    public void FireStart()
    {
    renderer.enabled = true;
    Premenne.ZapnutyFireball = true;
    }

    public void FireStop()
    {
        renderer.enabled = false;
        Premenne.ZapnutyFireball = false;
    }
	// Update is called once per frame
	void Update () {
	}
}
