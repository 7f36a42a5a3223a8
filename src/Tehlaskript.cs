/*
 * A brick that counts hits, swaps to damage materials and now and then turns gold for 200 extra
 * points. It flashes and breaks when its hit points run out, and in fire mode it breaks at once on
 * any trigger contact. Die feeds the Premenne combo, pays points, may spawn an explosion and a
 * powerup, and destroys the brick. StartTrigger and StopTrigger switch fire mode for the brick and
 * set the shared fire flag.
 */
using System.Collections;
using UnityEngine;

public class Tehlaskript : MonoBehaviour
{
    /// <summary>
    /// Count of bricks alive, shared by all bricks: raised in Start and lowered in Die.
    /// </summary>
    private static int numBricks = 0;
    public int PowerUpTyp = 0;
	/// <summary>
	/// A powerup drops with a chance of 1 in this value; 1 means every break drops one.
	/// </summary>
	public int ChanceToPowerUp = 1;
    public GameObject powerPrefab;
    public GameObject vybuchPrefab;
    private GameObject atachedPower;
    public int  hitPoints = 1;
	public int pointValue = 1;
	public bool ToBeChange;
    /// <summary>
    /// Damage materials, used from the last to the first.
    /// </summary>
    public Material[] materialToBeChanged;
    private int startnum;
    public bool UseGold;
    public Material materialGold;
    public float durationGold = 5;
    public Material materialBlik;
    private Material zalmat;
    private float currGold;
    /// <summary>
    /// Range(1, 10000) on ints excludes 10000, so each brick has a 1 in 9999 chance per frame of
    /// turning gold.
    /// </summary>
    private int randomGold = 10000;
    private bool vybuchovat;
    private bool jekoniec;
    // Use this for initialization
    void Start()
    {
        numBricks++;
        // Index plus one of the next damage material; it counts down toward 0.
        startnum = materialToBeChanged.Length;
    }
    // Update is called once per frame
    void Update()
    {
        if(UseGold)
        {
        // Gold wears off at 0.9 per second, so a durationGold of 5 lasts about 5.6 s. Ending it
        // undoes the +200 and restores the saved material.
        if(currGold > 0)
        {
        currGold -= 0.9f * Time.deltaTime;
        if(currGold <= 0)
        {
        currGold = 0;
        pointValue -= 200;
        gameObject.renderer.material = zalmat;
        }
        }
        if(UnityEngine.Random.Range(1,randomGold)== 1 && this.currGold == 0)
        {
        currGold = durationGold;
        pointValue += 200;
        zalmat = gameObject.renderer.material;
        gameObject.renderer.material = materialGold;
        }}
    }
    void OnCollisionEnter(Collision col)
    {
		hitPoints--;
			// For example, with 3 hit points and 2 materials: the first hit leaves 2 and shows
			// material 1, the second leaves 1 and shows material 0, and the third reaches 0 and
			// breaks the brick.
			if (hitPoints >= 1 && materialToBeChanged.Length != 0 && ToBeChange == true && startnum > 0)
            {
                print(">>" + startnum);
                gameObject.renderer.material = materialToBeChanged[startnum - 1];
                // A running gold ends on the damage look, not on the one from before the hit.
                zalmat = materialToBeChanged[startnum - 1];
				startnum--;
             }
        if (hitPoints <= 0)
         {
            // pauza shows the flash material and turns the collider off so later hits are not
            // counted. It then calls Die after 0.05 s.
            StartCoroutine(pauza());
         }
         
    }
    /// <summary>
    /// With the collider as a trigger, balls pass through bricks and OnTriggerEnter breaks them
    /// instead.
    /// </summary>
    public void StartTrigger()
    {

        transform.collider.isTrigger = true;
        Premenne.ZapnutyFireball = true;
    }
    public void StopTrigger()
    {
        transform.collider.isTrigger = false;
        Premenne.ZapnutyFireball = false;
    }
    IEnumerator pauza()
    {
       
        gameObject.renderer.material = materialBlik;
        gameObject.collider.enabled = false;
        yield return new WaitForSeconds(0.05f);
        Die();
    }
    void OnTriggerEnter(Collider other)
    {
       
        // In fire mode any trigger contact destroys the brick and spawns an explosion; a second
        // contact before it is gone finds it dead already.
        if (hitPoints <= 0) return;
        hitPoints = 0;
        vybuchovat = true;
        Die();
        
    }
    public void SpawnPowerUp()
    {
        
        if (powerPrefab == null)
        {
            return;
        }
        atachedPower = (GameObject)Instantiate(powerPrefab, transform.position, Quaternion.identity);
        if (atachedPower)
        {
			
            PowerupSkript powerupskript = atachedPower.GetComponent<PowerupSkript>();
			powerupskript.pointValue = 15;
            atachedPower.rigidbody.position = new Vector3(transform.position.x, transform.position.y, -0.2f);
            atachedPower.rigidbody.AddForce(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(100, 400) , 0);
            // Range(1, 11) gives 1 to 10. Numbers 1 to 9 become TypPowerUp1 to 9, and 10 becomes
            // TypPowerUpx1. A set PowerUpTyp replaces the roll, including the life-limit swap.
            int number = UnityEngine.Random.Range(1, 11); 
            if(PadSkript.lives >= 3 && number == 9)
            {
                number = 8;
            }
            if(this.PowerUpTyp != 0)
            {
                number = this.PowerUpTyp;
            }
             powerupskript.curentCell = number - 1;
             if(number <10)
             {
             atachedPower.tag =  "TypPowerUp" + number;
             }
             if(number > 9)
             {
                 atachedPower.tag = "TypPowerUpx" + (number-9);
             }
        }
    }
    public void SpawnVybuch()
    {
        
        if(vybuchovat == true)
        {
        if (vybuchPrefab == null)
        {
            return;
        }
        Instantiate(vybuchPrefab, transform.position, Quaternion.identity);
        vybuchovat = false;
        }
    }


    public void Die()
    {
        
		// The first break opens a combo. A later break within 0.5 s adds its points and restarts
		// the timer. A break after 0.5 s that lands before Premenne has cleared the combo joins no
		// combo.
		if(Premenne.lastDestroys == 0)
		{
			Premenne.lastDestroys = 1;
            Premenne.lastDestroyTime = 0;
            Premenne.ScoreUpAmount = pointValue;
            Premenne.ScoreUpPosition = transform.position;
		}
		else if (Premenne.lastDestroyTime < 0.5f)
		{
            Premenne.ScoreUpPosition = transform.position;
			Premenne.lastDestroys++;
            Premenne.ScoreUpAmount += pointValue;
            Premenne.lastDestroyTime = 0;
		}
        renderer.enabled = false;
        SpawnVybuch();
        PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
        myPadlo.AddPoint(pointValue);
		// Powerups can drop only while the combo has fewer than 4 bricks. A set PowerUpTyp always
		// drops; otherwise the chance roll decides.
		if (Premenne.lastDestroys < 4)
        {
		
          
           if(this.PowerUpTyp != 0)
                SpawnPowerUp();
			else if (UnityEngine.Random.Range(1, this.ChanceToPowerUp + 1) == 1)
			{
				SpawnPowerUp();
			}
        }
        numBricks--;
        if(!jekoniec)
        {
        Destroy(gameObject);
        }
    }
}
