/*
 * Reads the terrain splat map at a world position. GetTextureMix returns each layer's blend weight
 * in the alphamap cell under x and z, and GetMainTexture picks the heaviest layer.
 */
using UnityEngine;

public class TerrainSurface : MonoBehaviour
{

    // Get Texture number at coord
    public static float[] GetTextureMix(Vector3 worldPos)
    {
        Terrain terrain = Terrain.activeTerrain;
        TerrainData terrainData = terrain.terrainData;
        Vector3 terrainPos = terrain.transform.position;

        // The offset divided by terrain size gives a 0 to 1 fraction, which is scaled to the map.
        // For example, x 50 on a 100-wide terrain with a 512 map gives cell 256. Points off the
        // terrain clamp to the edge cell.
        int mapX = Mathf.Clamp((int)(((worldPos.x - terrainPos.x) / terrainData.size.x) * terrainData.alphamapWidth), 0, terrainData.alphamapWidth - 1);
        int mapZ = Mathf.Clamp((int)(((worldPos.z - terrainPos.z) / terrainData.size.z) * terrainData.alphamapHeight), 0, terrainData.alphamapHeight - 1);

        float[,,] splatmapData = terrainData.GetAlphamaps(mapX, mapZ, 1, 1);

        float[] cellMix = new float[splatmapData.GetUpperBound(2) + 1];

        for (int n = 0; n < cellMix.Length; n++)
        {
            cellMix[n] = splatmapData[0, 0, n];
        }
        return cellMix;
    }

    // Get the biggest mix
    public static int GetMainTexture(Vector3 worldPos)
    {
        float[] mix = GetTextureMix(worldPos);
        // An all-zero mix returns index 0. Because the comparison is strict, a tie keeps the
        // earlier layer.
        float maxMix = 0;
        int maxIndex = 0;
        // Loop through each mix value and find the maximum
        for (int n = 0; n < mix.Length; n++)
        {
            if (mix[n] > maxMix)
            {
                maxIndex = n;
                maxMix = mix[n];
            }
        }
        return maxIndex;

    }

}
