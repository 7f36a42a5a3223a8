/*
 * A floating GUI score label. It stays idle until init is set, which Premenne does after filling
 * X, Y, DX, DY, Text, Timeout and UseTyp. Update moves it by DX and DY per second, speeds that
 * motion up by 10% every 0.05 s and destroys the object once Timeout runs out. OnGUI draws the
 * text with one of three skins, scaled from a 1024×768 layout.
 */
using UnityEngine;

public class scoreUp : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
	
	}
	
    public GUISkin customSkin1;
    public GUISkin customSkin2;
    public GUISkin customSkin3;
    public float X;
    public float Y;
    public float DX;
    public float DY;
    public int UseTyp = 1;
    public string Text = string.Empty;
    public float Timeout;
    /// <summary>
    /// Gate for both OnGUI and Update; nothing moves or draws until it is true.
    /// </summary>
    public bool init;
    private float accelerate;
    private float animTime;
    private int animSkin;
    private float originalWidth = 1024f;  // define here the original resolution
    private float originalHeight = 768f;  // you used to create the GUI contents 
   
    void OnGUI()
    {
        if(!init)
        {
            return;
        }
        // Scales uniformly by the height ratio and shifts x to centre the layout. At 1920×1080 the
        // scale is 1.40625, scaleX is 1.875, and the shift is (1.875 − 1.40625) / 2 × 1024 = 240.
        Vector3 scale = new Vector3(Screen.height / originalHeight, Screen.height / originalHeight, 1.0f);
        float scaleX = Screen.width / originalWidth;
        Matrix4x4 savedMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(new Vector3((scaleX - scale.y) / 2f * originalWidth, 0f, 0f), Quaternion.identity, scale);
        // The label is not drawn while time is stopped, such as during a pause.
        if(Time.timeScale != 0)
        {
        if(this.UseTyp == 1)
        GUI.skin = customSkin1;
        if (this.UseTyp == 2)
            GUI.skin = customSkin2;
        if (this.UseTyp == 3)
            GUI.skin = customSkin3;
        GUI.Label(new Rect(X, Y, 250, 100), Text);
        }
        GUI.matrix = savedMatrix; 
    }

    // Update is called once per frame
    void Update()
    {
      
        if (!init)
        {
            return;
        }
        X += DX * Time.deltaTime;
        Y += DY * Time.deltaTime;
        accelerate += Time.deltaTime;
        // Multiplies speed by 1.1 for every 0.05 s that passed. A DY of −10 becomes about −67 px/s
        // after one second (1.1²⁰ ≈ 6.73).
        while(accelerate >= 0.05f)
        {
            accelerate -= 0.05f;
            DX *= 1.1f;
            DY *= 1.1f;
        }
        Timeout -= Time.deltaTime;
        if(Timeout <= 0)
        {
            Destroy(this.gameObject);
        }
        // animSkin flips between 0 and 1 every 0.05 s.
        animTime += Time.deltaTime;
        while(animTime >= 0.05f)
        {
            animTime -= 0.05f;
            if(animSkin == 0)
            {
                animSkin = 1;
              
            }
            else
            {
                animSkin = 0;
            }
        }
    }
}
