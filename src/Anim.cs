using UnityEngine;

/// <summary>
/// Plays one sheet of cells in a texture grid, colCount by rowCount, and moves the material's
/// offset and scale to the current cell.
/// </summary>
public class Anim : MonoBehaviour {
	public int rowNumber;
	public int colNumber;
	public int colCount =  6; 
	public int rowCount =  3;
	  
	public int totalCells = 18;
	public int fps = 18; 
  
	public bool loopAnim;
	bool playAnim ;
	
	 float startTime;
	
	public bool blaster;
	private AudioSource audioBlast;
	
	private Vector2 offset;
	

// Use this for initialization
void Start () {

	if (blaster) {
	Debug.Log("Create blast");
	audioBlast = GetComponents<AudioSource>()[0];
	audioBlast.pitch = Random.Range(50f,100f)/100f ;
	}
	
	// Start turns playback on anyway, so loopAnim only decides whether it stops at the last cell.
	playAnim = loopAnim;
	StartAnim();
	}

	public void StartAnim(){
		playAnim = true;
		startTime = Time.time;
		
		if (blaster && Main.SETTING_Sound) {
		audioBlast.Play();
		}
		
		
	}
	
void Update () {

	if (playAnim){
	 SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	 }

 
 
 }


/// <summary>
/// Example: 2.5 s after start at 18 fps gives index 45, and 45 % 18 is cell 9, which is column 3 of
/// row 1 when colCount is 6.
/// </summary>
void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
			// Calculate index
			 int index = (int)((Time.time-startTime) * fps);
			// Repeat when exhausting all cells; a one-shot stops at its last cell
			 index = loopAnim ? index % totalCells : Mathf.Min(index, totalCells - 1);
			 
			 //End aanimation
			 
			 if (loopAnim == false && index >= totalCells-1) {
			 playAnim = false;
			 
			 // A one-shot animation destroys its own object on the last cell, so it can be started
			 // only once.
			 Destroy (gameObject);
			 }
			 
			 // Size of every cell
			 float sizeX = 1.0f / colCount;
			 float sizeY = 1.0f / rowCount;
			 var size = new Vector2(sizeX, sizeY);
			 
			 // split into horizontal and vertical index
			 var uIndex = index % colCount;
			 var vIndex = index / colCount;
			 
			 // build offset
			 // v coordinate is the bottom of the image in opengl so we need to invert.
			 float offsetX ;
			 float offsetY ;  
			 offsetX = (uIndex+colNumber) * size.x;
			 // The grid is counted from the top row, but texture v runs upward, so the row is
			 // flipped here.
			 offsetY = 1.0f - size.y - (vIndex+rowNumber)*size.y;
			 var offset = new Vector2(offsetX,offsetY);
			
			 renderer.material.SetTextureOffset ("_MainTex", offset);
			 renderer.material.SetTextureScale ("_MainTex", size);
    }
	
}
