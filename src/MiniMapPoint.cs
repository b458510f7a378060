/*
 * Lets an object appear as a marker on the shared minimap. It registers on Start and OnEnable and
 * is removed on disable, and the type, colour, size and alwaysShow settings control how MiniMap
 * draws and clamps it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapPoint : MonoBehaviour {

    public enum MiniPointType
    {
        Player,
        Other
    }

    public Sprite pointSptite;
    public Image inMiniMapUI;
    public MiniPointType type = MiniPointType.Other;
    public Color uiColor = Color.white;
    public bool alwaysShow = true;

    public float width = 32;
    public float height = 32;
	// Use this for initialization
	void Start () {
        AddMapPoint();
	}

    private void OnEnable()
    {
        AddMapPoint();
    }

    /// <summary>
    /// Removing also destroys the marker image, so enabling again builds a new one through
    /// AddPoint.
    /// </summary>
    private void OnDisable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.RemovePoint(this);
        }
    }

    public void AddMapPoint()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddPoint(this);
        }
    }

    public void RemoveMapPoint()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.RemovePoint(this);
        }
    }
}
