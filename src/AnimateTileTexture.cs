/*
 * Steps the shared material's main texture offset through a sprite sheet of rows by columns. A
 * coroutine started in Start advances one frame every 1/framesPerSecond seconds and wraps to frame
 * 0 after the last.
 */
using UnityEngine;
using System.Collections;

class AnimateTileTexture : MonoBehaviour
{
    private int index = 0;
 
    public int columns = 1;
    public int rows = 8;
    public float framesPerSecond = 15.0f;
     
    void Start()
    {
        StartCoroutine(updateTiling());
    }
 
    private IEnumerator updateTiling()
    {
        while(true)
        {
            index++;
     
            if (index >= rows*columns)
                index = 0;
     
            // With the defaults of 1 column and 8 rows, index 3 gives x = 3 - 3 = 0 and y = 3/8,
            // so frames step down the sheet in eighths.
            Vector2 offset = new Vector2((float)index / columns - (index / columns), (float)(index / columns) / rows);
     
            renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
     
            yield return new WaitForSeconds(1.0f / framesPerSecond);
        }
    }
}
