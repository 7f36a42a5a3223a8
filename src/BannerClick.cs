using UnityEngine;

public class BannerClick : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

	}
	/// <summary>
	/// Opens the studio site in the browser.
	/// </summary>
	void OnMouseDown(){
		
		Application.OpenURL("http://www.game-studio.example");
		}
}
