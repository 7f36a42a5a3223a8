using UnityEngine;

public class DotykPravy : MonoBehaviour {

// Use this for initialization
void Start () {
	}
// Update is called once per frame
void Update () {

	}
void OnMouseDown(){
	
	
	GameObject paddle= GameObject.Find("Padlicka");
	// Same step as the left pad, to the right.
	paddle.transform.Translate(PadSkript.PadSpeed*Time.deltaTime*1,0,0);
	
	}
	
	
}
