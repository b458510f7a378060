/*
 * Registers its object with the shared minimap as a fixed image block on enable and at Start, and
 * destroys that image when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapKuai : MonoBehaviour {

    public Image inMiniMapUI;
    public Sprite mapSprite;
    public float size = 130;
    public Color uiColor = Color.white;


    // Use this for initialization
    void Start()
    {
        // OnEnable runs before Start, so if the map already exists the null check keeps Start from
        // adding a second image.
        if (MiniMap.single != null && inMiniMapUI == null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }
    private void OnEnable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }

	private void OnDisable()
	{
            if (MiniMap.single != null)
            {
                Destroy(inMiniMapUI.gameObject);
            }
	
		}
}
