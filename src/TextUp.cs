/*
 * A picture label showing one sprite sheet cell, spawned by PowerupSkript.TextPowerUp. It is
 * hidden while the game is paused, keeps growing and fading, and destroys itself once fully
 * transparent.
 */
using UnityEngine;

public class TextUp : MonoBehaviour
{
    /// <summary>
    /// Makes SetCell run only once, on the first Update. By then the spawner has already set
    /// curentCell.
    /// </summary>
    private bool nastavene;
    public int colCount = 1;

    public int rowCount = 1;

    public int rowNumber;

    public int colNumber;

    public int totalCells = 1;

    public int curentCell = 1;
	
	private bool pau;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		
		// pau records the last state, so the renderer changes only when the pause starts or ends.
		if (Premenne.JePauza == true && pau == false)
        {
			pau = true;
            renderer.enabled = false;
        }
        if (Premenne.JePauza == false && pau == true)
        {
			pau = false;
            renderer.enabled = true;
        }

        if (!nastavene)
        {
            SetCell();
        }
       
        Vector3 scale = transform.localScale;
        // Grows 8 per second in x and 2 in y. The growth stops once y would reach 100.
        scale.x += 8 * Time.deltaTime;
        scale.y += 2 * Time.deltaTime;
        if (scale.y < 100)
        {
            transform.localScale = scale;
        }
        Color color = renderer.material.color;
        // Alpha drops by 0.5 per second, so a fully opaque label is removed after 2 s.
        color.a -= 0.5f * Time.deltaTime;
        renderer.material.color = color;
        if (color.a <= 0)
        {
            Destroy(gameObject);
            Debug.Log("text destroied");
        }

    }
    void SetCell()
    {
        nastavene = true;
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 newSize = new Vector2(sizeX, sizeY);
        int u = curentCell % colCount;
        int v = curentCell / colCount;
        float finalOffX = (u + colNumber) * newSize.x;
        float finalOffY = 1.0f - newSize.y - (v + rowNumber) * newSize.y;
        Vector2 newOffset = new Vector2(finalOffX, finalOffY);
        renderer.material.SetTextureOffset("_MainTex", newOffset);
        renderer.material.SetTextureScale("_MainTex", newSize);
    }
}
