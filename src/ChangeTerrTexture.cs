/*
 * Swaps one terrain layer texture for overwriteTexture when Space is held, and restores the saved
 * original when R is held, using NowChange to alternate between the two states.
 */
using UnityEngine;

public class ChangeTerrTexture : MonoBehaviour
{
    public Texture2D overwriteTexture;
    public Texture2D saveOldTexture;
    public int targetpaletNo = 0;
    public bool NowChange = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // GetKey is true on every frame the key is held, so NowChange limits the swap to once per
        // cycle; R takes effect only after a swap.
        if (Input.GetKey(KeyCode.Space) && !NowChange)
        {
            NowChange = true;
            // The layer array is rebuilt with fresh SplatPrototype objects that copy tile size and
            // normal map, then assigned back so the terrain applies it.
            SplatPrototype[] splats = UnityEngine.Terrain.activeTerrain.terrainData.splatPrototypes;
            int longLength = 0;
            longLength = splats.Length - 1;
            SplatPrototype[] newSplats = new SplatPrototype[longLength + 1];
            for (int counter = 0; (counter <= longLength); counter = (counter + 1))
            {
                newSplats[counter] = new SplatPrototype();
                // Only the layer at targetpaletNo gets the new texture; if the index is out of
                // range, nothing is saved or replaced.
                if ((targetpaletNo == counter))
                {
                    saveOldTexture = splats[counter].texture;
                    newSplats[counter].texture = overwriteTexture;
                    newSplats[counter].tileSize = splats[counter].tileSize;
                    newSplats[counter].normalMap = splats[counter].normalMap;
                }
                else
                {
                    newSplats[counter].texture = splats[counter].texture;
                    newSplats[counter].tileSize = splats[counter].tileSize;
                    newSplats[counter].normalMap = splats[counter].normalMap;
                }
            }
            splats = newSplats;
            UnityEngine.Terrain.activeTerrain.terrainData.splatPrototypes = splats;
        }
        if (Input.GetKey(KeyCode.R) && NowChange)
        {
            NowChange = false;
            SplatPrototype[] splats = UnityEngine.Terrain.activeTerrain.terrainData.splatPrototypes;
            int longLength = 0;
            longLength = splats.Length - 1;
            SplatPrototype[] newSplats = new SplatPrototype[longLength + 1];
            for (int counter = 0; (counter <= longLength); counter = (counter + 1))
            {
                newSplats[counter] = new SplatPrototype();
                if ((targetpaletNo == counter))
                {
                    // Puts back the texture saved by the swap and clears the saved reference.
                    newSplats[counter].texture = saveOldTexture;
                    newSplats[counter].tileSize = splats[counter].tileSize;
                    newSplats[counter].normalMap = splats[counter].normalMap;
                    saveOldTexture = null;
                }
                else
                {
                    newSplats[counter].texture = splats[counter].texture;
                    newSplats[counter].tileSize = splats[counter].tileSize;
                    newSplats[counter].normalMap = splats[counter].normalMap;
                }
            }
            splats = newSplats;
            UnityEngine.Terrain.activeTerrain.terrainData.splatPrototypes = splats;
        }
    }
}
