/*
 * Cycles a material's main texture through a grid of tiles on a timer, like a sprite sheet. Start
 * scales the texture to one tile, and the coroutine steps the frame index and moves the offset
 * once every 1/framesPerSecond seconds.
 */
using System.Collections;
using UnityEngine;

internal class AnimateTiledTexture : MonoBehaviour
{
    public int columns = 2;
    public int rows = 2;
    public float framesPerSecond = 10f;
    private int index;

    private void Start()
    {
        StartCoroutine(updateTiling());
        Vector2 size = new Vector2 (1 / (float)columns, 1 / (float)rows);
        GetComponent<Renderer> ().sharedMaterial.SetTextureScale("_MainTex", size);
    }

    private IEnumerator updateTiling()
    {
        while (true)
        {
            index++;
            if (index >= rows*columns)
            {
                index = 0;
            }
            // For example, index 3 with 2 columns and 2 rows gives x = 1.5 - 1 = 0.5 and y = 1/2 =
            // 0.5.
            Vector2 offset = new Vector2((float)index/columns-(int)(index/columns),
                                        (float)(int)(index/columns)/rows);
            
            GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
            
            yield return new WaitForSeconds(1f/framesPerSecond);
        }
    }
}
