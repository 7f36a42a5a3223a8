using UnityEngine;

public class DotykStart : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

}
		
		void OnMouseDown(){
		
		// Sets the static flag that the paddle code reads to start play.
		PadSkript.StartTouched = true;
		
		
	}
}
