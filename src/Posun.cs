/*
 * Slides an object along x, y or both between a start and an end position: Vysun sends it toward
 * Endx and Endy, Zasun sends it back to the start, each optionally after a delay run as a
 * coroutine. Update steps the enabled axes at Speed per second and clamps at the target.
 * Main.Posuvanie counts objects in mid-slide: a delayed slide raises it once if the object was
 * idle, and Update lowers it once both axes stop and no delay is pending.
 */
using UnityEngine;
using System.Collections;

public class Posun : MonoBehaviour {
	
	
	public float Startx;
	public float Starty;
	public float Endx ;
	public float Endy;
	public bool XAxeMove = false;
	public bool YAxeMove = false;
	public float Speed = 20f ;
	public bool MoveOnStart = true;
	public float PauseLength = 0.1f;
	/// <summary>
	/// Per-axis direction state: 0 still, 1 toward the end, 2 back toward the start.
	/// </summary>
	int posuvatkox = 0;
	int posuvatkoy = 0;
	/// <summary>
	/// Nonzero while a delayed slide counted in Main.Posuvanie is under way; cakajuce counts the
	/// delays still waiting.
	/// </summary>
	int StavPosunu = 0;
	int cakajuce = 0;
	
	// Use this for initialization
	public AudioClip[] blipAudio ;
	void Start () {
	// The coroutine starts before the start position is set, but it runs to its first wait at
	// once, so the counter rises immediately.
	if (MoveOnStart)
	{
	StartCoroutine(pauzaVysun(0)) ;
	}
		// A disabled axis takes its start from the current position, so the repositioning below
		// leaves that axis unchanged.
		if (!XAxeMove)
		{
		Startx = transform.position.x;
		}
		if (!YAxeMove)
		{
		Starty = transform.position.y;
		}
		
		transform.position = new  Vector3(Startx, Starty, transform.position.z);
	}
	
		
		
		IEnumerator pauzaVysun(float p) {
		if (StavPosunu == 0 && cakajuce == 0)
		{
		Main.Posuvanie += 1;
		Debug.Log("Priratane" + Main.Posuvanie);
		}
		cakajuce += 1;
		// A delay of 0 means PauseLength is used.
		if (p == 0)
		p = PauseLength ;
		yield return new WaitForSeconds(p);
		cakajuce -= 1;
		 posuvatkox = 1;
		 posuvatkoy = 1;
		 StavPosunu = 1 ;
		
			if (blipAudio.Length != 0 && Main.SETTING_Sound)
			{
		AudioSource.PlayClipAtPoint(blipAudio[0], transform.position);
			}
		}
		
			IEnumerator pauzaZasun(float p) {
				if (StavPosunu == 0 && cakajuce == 0)
		{
		Main.Posuvanie += 1;
		Debug.Log("Priratane" + Main.Posuvanie);
		}
		cakajuce += 1;
		yield return new WaitForSeconds(p);
		cakajuce -= 1;
		 posuvatkox = 2;
		 posuvatkoy = 2;
		 	StavPosunu = 2 ;
		
		
		if (blipAudio.Length > 1 && Main.SETTING_Sound)
			{
		AudioSource.PlayClipAtPoint(blipAudio[1], transform.position);
		
		}
		}
		
		/// <summary>
		/// A zero delay starts the slide at once, without touching Main.Posuvanie or StavPosunu.
		/// </summary>
		public void Vysun(float p)
		{
		if (p != 0)
		{
		StartCoroutine(pauzaVysun(p)) ;
		}
		else
		{
		 posuvatkox = 1;
		 posuvatkoy = 1;
		 }
		 }
		 
		  public void Zasun(float p)
		{
		if (p != 0)
		{
		StartCoroutine(pauzaZasun(p)) ;
		}
		else
		{
		 posuvatkox = 2;
		 posuvatkoy = 2;
		 }
		 }
	
	// Update is called once per frame
	void Update () {
		
		// On y, Speed 20 at 60 fps moves about 0.33 a frame and snaps to Endy on overshoot; if the
		// object is already at or past Endy, or the axis is off, the state clears at once.
		if (posuvatkoy == 1)
		{
		if (transform.position.y < Endy && YAxeMove)
		{
		transform.Translate(0, Speed * Time.deltaTime, 0);
		if (transform.position.y > Endy)
		{
		transform.position = new Vector3(transform.position.x, Endy, transform.position.z);
		posuvatkoy = 0;
		}
		}
		else
		{
		posuvatkoy = 0 ;
		}
		}
		
		if (posuvatkox == 1)
		{
			if (transform.position.x > Endx && XAxeMove)
		{
		transform.Translate(Speed * Time.deltaTime, 0, 0);
		if (transform.position.x < Endx)
		{
		transform.position = new Vector3(Endx, transform.position.y, transform.position.z);
		posuvatkox = 0;
		}
		}
		
		else
		{
		posuvatkox = 0 ;
		}
		}
		
		
			if (posuvatkoy == 2)
		{
		if (transform.position.y > Starty && YAxeMove)
		{
		transform.Translate(0, -1 * Speed * Time.deltaTime, 0);
		if (transform.position.y < Starty)
		{
		transform.position = new Vector3(transform.position.x, Starty, transform.position.z);
		posuvatkoy = 0;
		}
		}
		else
		{
		posuvatkoy = 0 ;
		}
		}
		
		if (posuvatkox == 2)
		{
			if (transform.position.x < Startx && XAxeMove)
		{
		transform.Translate(-1 * Speed * Time.deltaTime, 0, 0);
		if (transform.position.x > Startx)
		{
		transform.position = new Vector3(Startx, transform.position.y, transform.position.z);
		posuvatkox = 0;
		}
		}
			else
		{
		posuvatkox = 0 ;
		}
		}
		
		
		
		// Decrements the count only after both axes have stopped and no delayed slide still waits.
		if (posuvatkox == 0 && posuvatkoy == 0 && StavPosunu != 0 && cakajuce == 0)
		{
		Main.Posuvanie -= 1 ;
		StavPosunu = 0;
		Debug.Log("Odratane" + Main.Posuvanie);
		}
		}
		}
