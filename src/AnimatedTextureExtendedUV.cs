using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{
  
    // Initial offset of the texture
    public int rowNumber;
   
    public int colNumber;
   
    // number of columns
    public int colCount = 4;

    // number of rows
    public int rowCount = 4;


 
    // Total amount of cells
    public int totalCells = 4;

   
    // Animation fps
    public int fps = 10;
 
     
    private Vector2 offset;
 
    void Update()
    {
     
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }
     
    /// <summary>
    /// Rows are counted from the top of the sheet. Example: 4x4 grid, 10 fps, time 0.75 gives cell
    /// 7; modulo 4 gives 3, so column 3, row 0. colCount and totalCells must be non-zero or the
    /// integer modulo throws.
    /// </summary>
    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // Position, calculated on the fps
        int index = (int)(Time.time * fps);
     
        // Make it repeat, taking into account the total amount of cells
        index = index % totalCells;
     
        // Size of every cell (X axis)
        float sizeX = 1.0f / colCount;
     
        // Size of every cell (Y axis)
        float sizeY = 1.0f / rowCount;
        Vector2 size =  new Vector2 (sizeX, sizeY);
     
        // split into horizontal and vertical index
     
        int uIndex = index % colCount;
        int vIndex = index / colCount;
     
     
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex+colNumber) * size.x;
        // V starts at the bottom, so row 0 sits at 1 - sizeY: 0.75 for four rows, then 0.5 for row
        // 1.
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        Vector2 offset = new Vector2 (offsetX,offsetY);
     
        gameObject.renderer.material.SetTextureOffset ("_MainTex", offset);
        gameObject.renderer.material.SetTextureScale  ("_MainTex", size);
    }
}
