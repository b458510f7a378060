using UnityEngine;

/// <summary>
/// Loads one of its maps, prefabs under Resources named in mapNames, chosen by currentMapIndex.
/// </summary>
public class uteMapLoader : MonoBehaviour
{
    public string[] mapNames;
    public int currentMapIndex;
    public GameObject nowMAP;

    public void LoadMap()
    {
        nowMAP = (GameObject)Instantiate(Resources.Load(mapNames[currentMapIndex]), transform.position, transform.rotation);
    }
}
