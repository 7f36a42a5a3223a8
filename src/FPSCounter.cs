/*
 * Measures the frame rate every frequency seconds and stores it in FramesPerSec.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour {
    public float frequency = 0.5f;
    public int FramesPerSec { get; protected set; }

    private void Start() {
        StartCoroutine(FPS());
    }
	private void OnGUI () {


}
    private IEnumerator FPS() {
        for(;;){
            // Capture frame-per-second
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // Frames divided by real elapsed time: 30 frames in 0.5 s gives 60. The wait uses
            // scaled time, so while timeScale is 0 no new value arrives.
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
        }
    }
}
