/*
 * A collectible powerup that falls, spins and shows one cell of a sprite sheet, and that removes
 * itself once it drops below y = -10. On any collision it applies the effect picked by its tag and
 * then destroys itself. The tag and curentCell are normally set by Tehlaskript.SpawnPowerUp. Each
 * effect works through the PadSkript on the object named "Padlicka", which awards points and
 * toggles the magnet, and through objects found by tag such as balls ("Lopta") and bricks
 * ("tehla"). Each effect also spawns a TextUp picture that shows which powerup was taken.
 */
using UnityEngine;

public class PowerupSkript : MonoBehaviour
{
   
    /// <summary>
    /// Sprite sheet grid: 8 columns by 1 row by default. SetCell divides the texture into this many
    /// equal cells.
    /// </summary>
    public int colCount = 8;
    
    public int rowCount = 1;

    /// <summary>
    /// rowNumber and colNumber shift the starting cell of the grid. They are added to the row and
    /// column worked out from curentCell.
    /// </summary>
    public int rowNumber;
    
    public int colNumber;
    
    public int totalCells = 8;
    
    /// <summary>
    /// Zero-based cell shown by SetCell. Tehlaskript sets it to the powerup number minus one, so
    /// type 1 shows cell 0.
    /// </summary>
    public int curentCell = 1;
    
    public int fps = 8;
    public AudioClip[] blipAudio;
    public GameObject textPrefab;
    /// <summary>
    /// Holds the last TextUp label spawned by TextPowerUp.
    /// </summary>
    private GameObject atachedText;
    /// <summary>
    /// Base score for taking this powerup. Some types add 5 or 10 on top, and Tehlaskript sets it
    /// to 15 on spawn.
    /// </summary>
    public int pointValue = 15;
    private Vector2 offset;
    
    /// <summary>
    /// Holds the extra ball cloned by type 7.
    /// </summary>
    GameObject atachedBall;

    // Use this for initialization
    void Start()
    {
     
    }
    
    // Update is called once per frame
    void Update()
    {
       
        // Re-applies the texture cell every frame. Since curentCell is not changed here, the cell
        // stays fixed while the powerup spins.
        SetCell();
        // Spins 200 degrees per second about z, scaled by frame time.
        transform.Rotate(0, 0, 200 * Time.deltaTime);
         // A powerup that fell past the paddle is removed here, so it never collides.
         if(transform.position.y < -10)
         {
             Destroy(gameObject);
             Debug.Log("powerup destroied");
         }

    }
    /// <summary>
    /// Selects one cell of the sheet. With 8 columns, 1 row and curentCell 3, the size is (0.125,
    /// 1), u = 3 and v = 0. The offset x is 3 × 0.125 = 0.375 and the offset y is 1 − 1 − 0 = 0.
    /// </summary>
    void SetCell()
    {
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 newSize = new Vector2(sizeX, sizeY);
        int u = curentCell % colCount;
        int v = curentCell / colCount;
        float finalOffX = (u + colNumber) * newSize.x;
        // Texture v starts at the bottom, so row 0 must sit at the top. The offset is one minus
        // one cell height minus the height of all rows above it.
        float finalOffY = 1.0f - newSize.y - (v + rowNumber) * newSize.y;
        Vector2 newOffset = new Vector2(finalOffX, finalOffY);
        renderer.material.SetTextureOffset("_MainTex", newOffset);
        renderer.material.SetTextureScale("_MainTex", newSize);
    }
    /// <summary>
    /// Picks the cell from the clock instead of curentCell: index = floor(Time.time × fps) mod
    /// totalCells. With fps 8 and 8 cells at Time.time 2.3, the index is 18 mod 8 = 2. The
    /// parameters shadow the fields of the same name.
    /// </summary>
    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // Calculate index
        int index = (int)(Time.time * fps);
        // Repeat when exhausting all cells
        index = index % totalCells;

        // Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 newSize = new Vector2(sizeX, sizeY);

        // split into horizontal and vertical index
        int uIndex = index % colCount;
        int vIndex = index / colCount;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex + colNumber) * newSize.x;
        float offsetY = 1.0f - newSize.y - (vIndex + rowNumber) * newSize.y;
        Vector2 newOffset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", newOffset);
        renderer.material.SetTextureScale("_MainTex", newSize);
    }

    /// <summary>
    /// numik is a one-based picture number, turned into the zero-based cell of the TextUp label.
    /// Nothing is spawned when no prefab is set.
    /// </summary>
    public void TextPowerUp(int numik)
    {
        if (textPrefab == null)
        {
            return;
        }
        // The label is created at the powerup, then moved at once to the fixed point (0, 3, -103)
        // and turned 180 degrees about y. Every label therefore appears in the same place.
        atachedText = (GameObject)Instantiate(textPrefab, transform.position, Quaternion.identity);
        if (atachedText)
        {
            TextUp textPowerUp = atachedText.GetComponent<TextUp>();
            atachedText.transform.position = new Vector3(0, 3, -103);
            atachedText.transform.Rotate(0, 180, 0);
            textPowerUp.curentCell = numik-1;
        }
    }
    /// <summary>
    /// The tag tests are separate ifs comparing whole strings, so at most one branch runs. The
    /// powerup is destroyed at the end whatever its tag and whatever it hit.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        // Type 1 widens the paddle by 1 in x, only while the result stays below 10. Going from 8
        // to 9 is applied, but 9 to 10 is refused. It also ends the magnet.
        if (tag == "TypPowerUp1")
        {
            PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
            myPadlo.StopMagnet();
            myPadlo.AddPoint(pointValue);
            GameObject Padlicka = GameObject.Find("Padlicka");
            Vector3 scale = Padlicka.transform.localScale;
            scale.x += 1;
            if (scale.x < 10)
            {
            Padlicka.transform.localScale = scale;
            }

             TextPowerUp(1);
        }
         // Type 2 narrows the paddle by 1, only if the result stays above 1 (2 to 1 is refused).
         // It pays 10 extra points and also ends the magnet.
         if (tag == "TypPowerUp2")
         {
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
              myPadlo.StopMagnet();
              myPadlo.AddPoint(pointValue+10);
             GameObject Padlicka = GameObject.Find("Padlicka");
             Vector3 scale = Padlicka.transform.localScale;
             scale.x -= 1;
             if (scale.x > 1)
             {
                 Padlicka.transform.localScale = scale;
             }

             TextPowerUp(8);
         }
        // Type 3 shrinks every ball by 0.2 on all axes, but only if the new x stays above 0.3; a
        // ball at 0.5 stays at 0.5. y and z are reduced only inside the check, and the scale is
        // written only there.
        if(tag == "TypPowerUp3")
         {
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
            myPadlo.AddPoint(pointValue+5);
            GameObject[] loptas = GameObject.FindGameObjectsWithTag("Lopta");
            foreach (var lopta in loptas)
            {
                Vector3 scale = lopta.transform.localScale;
                scale.x -= 0.2f;
                if (scale.x > 0.3)
                {
                    scale.y -= 0.2f;
                    scale.z -= 0.2f;

                    lopta.transform.localScale = scale;
                }
            }
             TextPowerUp(2);
         }
         // Type 4 grows every ball by 0.2 on all axes, only if the new x stays below 1.2. A ball
         // at 0.8 becomes 1.0, and one at 1.1 stays as it is.
         if (tag == "TypPowerUp4")
         {
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.AddPoint(pointValue);
              GameObject[] loptas = GameObject.FindGameObjectsWithTag("Lopta");
              foreach (var lopta in loptas)
              {
                  Vector3 scale = lopta.transform.localScale;
                  scale.x += 0.2f;
                  scale.z += 0.2f;
                  scale.y += 0.2f;
                  if (scale.x < 1.2f)
                  {
                      lopta.transform.localScale = scale;
                  }
              }
              TextPowerUp(3);
         }
         // Type 5 pushes each ball against its own velocity with 20 times its components, which
         // slows it. Type 6 below does the same along the velocity, which speeds it up.
         if (tag == "TypPowerUp5")
         {
             GameObject[] loptas = GameObject.FindGameObjectsWithTag("Lopta");
             foreach (var lopta in loptas)
             {
                 Vector3 vector = lopta.rigidbody.velocity;
                 lopta.rigidbody.AddForce(-vector.x * 20, -vector.y * 20, -vector.z * 20);
           }
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.AddPoint(pointValue+5);
             
             TextPowerUp(8);
         }
         if (tag == "TypPowerUp6")
         {
             GameObject[] loptas = GameObject.FindGameObjectsWithTag("Lopta");
             foreach (var lopta in loptas)
             {
                 Vector3 vector = lopta.rigidbody.velocity;
                 lopta.rigidbody.AddForce(vector.x * 20, vector.y *20, vector.z *20);
             }
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.AddPoint(pointValue+5);
             
             TextPowerUp(8);
         }
         // Type 7 clones the single ball returned by FindGameObjectWithTag, 0.8 above the powerup.
         // The clone takes the source's rigidbody settings, so it is made non-kinematic before a
         // (300, 300, 0) push. AddBall then tells the paddle about the extra ball.
         if (tag == "TypPowerUp7")
         {
             GameObject luptica = GameObject.FindGameObjectWithTag("Lopta");
             atachedBall = (GameObject)Instantiate(luptica, transform.position + new Vector3(0, 0.8f, 0), Quaternion.identity);
             atachedBall.rigidbody.isKinematic = false;
            
             atachedBall.rigidbody.AddForce(300, 300, 0);
             atachedBall.tag = "Lopta";
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.AddBall();
             myPadlo.AddPoint(pointValue);
             TextPowerUp(4);


         }if (tag == "TypPowerUp8")
         {
             // Type 8 starts fire mode, but only when it is not already on. It lights particle
             // fire on free and trapped balls, shows the "Fakelighty" renderers and calls
             // StartTrigger on every brick, which sets Premenne.ZapnutyFireball. Points and the
             // picture are given even if fire mode was already on.
             if (Premenne.ZapnutyFireball == false)
             {
                 GameObject[] loptas = GameObject.FindGameObjectsWithTag("Lopta");
                 foreach (var lopta in loptas)
                 {
                     ParticleSkript particleskript = lopta.GetComponentInChildren<ParticleSkript>();
                     particleskript.FireStart();

                 }
				 
				 GameObject[] trapballs = GameObject.FindGameObjectsWithTag("TrapBall");
                 foreach (var trapball in trapballs)
                 {
                     ParticleSkript particleskript = trapball.GetComponentInChildren<ParticleSkript>();
                     particleskript.FireStart();

                 }
                
				 GameObject[] fakelight = GameObject.FindGameObjectsWithTag("Fakelighty");
                 foreach (var light in fakelight)
                 {
                     light.renderer.enabled = true;

                 }
                 GameObject[] bricks = GameObject.FindGameObjectsWithTag("tehla");
                 foreach (var tehlicka in bricks)
                 {
                     Tehlaskript tehlaskript = tehlicka.GetComponent<Tehlaskript>();
                     tehlaskript.StartTrigger();

                 }
             }
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.StopMagnet();
             myPadlo.AddPoint(pointValue);
             TextPowerUp(5);
         }
         // Type 9 adds a life. Tehlaskript turns a rolled 9 into 8 when PadSkript.lives is already
         // 3 or more.
         if (tag == "TypPowerUp9")
         {
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.AddLife();
             myPadlo.AddPoint(pointValue);
             TextPowerUp(6);
         }if (tag == "TypPowerUpx1")
         {
             // Type x1 (spawn number 10) turns the magnet on through the paddle.
             PadSkript myPadlo = GameObject.Find("Padlicka").GetComponent<PadSkript>();
             myPadlo.StartMagnet();
             myPadlo.AddPoint(pointValue);
             TextPowerUp(7);
         }
         // Runs after every branch, so an unmatched tag still removes the powerup.
         Destroy(gameObject);


    }

}
