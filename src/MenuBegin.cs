using UnityEngine;

/// <summary>
/// Has no behaviour; it can be attached without effect.
/// </summary>
public class MenuBegin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
