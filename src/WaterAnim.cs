/*
 * Scrolls a material's texture offset each frame at uvAnimationRate per second, applying it only
 * while the renderer is enabled.
 */
using UnityEngine;

public class WaterAnim : MonoBehaviour
{

    public Vector2 uvAnimationRate = new Vector2(0.0f, 1.0f);
    public string textureName = "_MainTex";

    private Vector2 uvOffset = Vector2.zero;
    private int materialIndex;
    void LateUpdate()
    {
        // Accumulates even while disabled.
        uvOffset += (uvAnimationRate * Time.deltaTime);

        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
