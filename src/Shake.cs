/*
 * Camera shake driven by the static shakeInt, which collision scripts set (for example to 3). Each
 * frame decays it by decrease per second and jitters the x and y rotation components within
 * ±magnitude × shakeInt / 2. The start pose is restored once the value drops below zero or the
 * game is paused.
 */
using UnityEngine;

public class Shake : MonoBehaviour {

    private Quaternion originalRot;
    private Vector3 originalPos;
  
    private Quaternion changeRot;
    public static float shakeInt = 0;
    public float decrease = 5;
    public float magnitude = 0.1f;


    // Use this for initialization
    void Start()
    {
        
            originalPos = transform.position;
            originalRot = transform.rotation;
        
    }



    // Update is called once per frame

    void Update()
    {
        
        
        
              // The decay overshoots past zero, and that frame resets the pose. A pause also stops
              // the shake and restores the pose.
              if(shakeInt < 0 || Time.timeScale == 0)
        {
            shakeInt = 0;
            transform.rotation = originalRot;
            transform.position = originalPos;
        }
        if (shakeInt != 0)
        {
            // With shakeInt 3 and decrease 5, the shake lasts about 0.6 s.
            shakeInt -= 1 * decrease * Time.deltaTime;      
        }
        if (shakeInt > 0)
        {
            changeRot = transform.rotation;
            // At shakeInt 3 with magnitude 0.1, each component moves by up to ±0.15.
            changeRot.x += UnityEngine.Random.Range(-magnitude * (shakeInt / 2), magnitude * (shakeInt / 2));
            changeRot.y += UnityEngine.Random.Range(-magnitude * (shakeInt / 2), magnitude * (shakeInt / 2));
            transform.rotation = changeRot;

        }
	}


}
