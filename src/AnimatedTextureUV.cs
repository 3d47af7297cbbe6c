/*
 * Plays a sprite-sheet animation each frame. It picks a cell from the elapsed time, then points
 * the main texture's UV offset and scale at that cell of a colCount by rowCount grid.
 */
using UnityEngine;

public class AnimatedTextureUV : MonoBehaviour
{
    public int colCount = 4;    // 列数
    public int rowCount = 4;    // 行数

    public int rowNumber = 0;   // 行のずらし量 0なら変化しない
    public int colNumber = 0;   // 列のずらし量 0なら変化しない
    public int totalCells = 4;  // 総数
   
    public int fps = 10;
    private Vector2 offset;
    
    void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber,  int colNumber, int totalCells, int fps)
    {
        // The frame number comes from time, then wraps. At fps 10 and Time.time 1.25 it is 12, and
        // 12 % 4 gives cell 0.
        int index = (int)(Time.time * fps);
        index = index % totalCells;
        
        // Size of tile
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        
        Vector2 size = new Vector2(sizeX, sizeY);

        int uIndex = index % colCount;
        int vIndex = index / colCount;
        
        // Split texture into tiles and use these as an UV offset
        float offsetX = (uIndex + colNumber) * size.x;
        // UV V counts up from the bottom, so grid row 0 is placed at the top. With rowCount 4 and
        // vIndex 0, offsetY is 1 - 0.25 - 0 = 0.75.
        float offsetY = 1.0f - size.y - (vIndex + rowNumber) * size.y;
        Vector2 offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset ("_MainTex", offset);
        renderer.material.SetTextureScale ("_MainTex", size);
    }
}
