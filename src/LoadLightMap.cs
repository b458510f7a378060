/*
 * Replaces the scene's lightmaps with a single entry whose far lightmap is greenLightMap.
 */
using UnityEngine;

public class LoadLightMap : MonoBehaviour
{

    public Texture2D greenLightMap;

    void Start()
    {
        LightmapData testData = new LightmapData();
        testData.lightmapFar = greenLightMap;
        LightmapSettings.lightmaps = new LightmapData[] { testData };
    }
}
