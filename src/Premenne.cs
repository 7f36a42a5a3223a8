/*
 * Static game state shared by all scripts: the fire and magnet flags, pause, game end and a brick
 * combo counter. Tehlaskript.Die fills the combo fields as bricks break. This script's Update
 * waits until 0.5 s pass with no new break. If more than one brick broke, it pays a bonus of the
 * summed points times the count, shows it with a scoreUp label and then clears the combo. Only an
 * instance in the scene makes Update run.
 */
using UnityEngine;

public class Premenne : MonoBehaviour
{
    public static bool ZapnutyFireball = false;
    public static bool ZapnutyMagnet = false;
	public static bool JePauza;
    public static bool GameEnd;
    /// <summary>
    /// Number of bricks in the current combo; 0 means no combo is open.
    /// </summary>
    public static  int lastDestroys = 0;
    /// <summary>
    /// Seconds since the last break in the combo. Die resets it to 0.
    /// </summary>
    public static  float lastDestroyTime = 0;

    public static Vector3 ScoreUpPosition;
    public static int ScoreUpAmount;

    public GameObject ScoreUp;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (lastDestroys > 0)
        {
            lastDestroyTime += Time.deltaTime;
            if (lastDestroyTime >= 0.5f)
            {
                if (lastDestroys > 1)
                {
                    // For example, three bricks worth 1, 1 and 50 give ScoreUpAmount 52 and a
                    // bonus of 52 × 3 = 156.
                    int score = ScoreUpAmount * lastDestroys;
            
                    var scoreUp = Instantiate(ScoreUp, ScoreUpPosition, Quaternion.identity) as GameObject;
                    scoreUp label = scoreUp.GetComponent<scoreUp>();
                    label.DX = 0;
                    label.DY = -10;
                    // Maps the last broken brick's world position to GUI pixels from the screen
                    // centre, using 35 and 40 per unit. y is negated because GUI y grows downward.
                    label.X = Screen.width / 2 + ScoreUpPosition.x * 35;
                    label.Y = Screen.height / 2 - ScoreUpPosition.y * 40;
                    label.Text = "+ " + score;
                    label.Timeout = 2;
                    label.UseTyp = 3;
                    // Chooses the skin by size: 2000 and above uses skin 3, 500 to 1999 uses skin
                    // 2, and below 500 uses skin 1. The 156 example gets skin 1.
                    if (score < 2000)
                    {
                        label.UseTyp = 2;
                    }
                    if (score < 500)
                    {
                        label.UseTyp = 1;
                    }

                    label.init = true;

                    PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
                    myPadlo.AddPoint(score);
                }
                // The reset also happens for a single brick, so a lone break earns no bonus.
                ScoreUpAmount = 0;
                lastDestroys = 0;
                lastDestroyTime = 0;
            }
        }
    }
}
