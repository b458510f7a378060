/*
 * A UI entry showing a map's name and picture. Locked maps show the lock icon and are drawn
 * darker.
 */
using UnityEngine;

using milaTor.Widget;
using UnityEngine.UI;
public class MapViewInfo : MonoBehaviour {

    public UnityEngine.UI.Text name;
    public Image view;
    public Image lockImage;
	// Use this for initialization
	void Start () {
	
	}
	
	
    public void Show(Sprite image,string map,bool lockmap)
    {
        Debug.Log("ggg");
        name.text = map;
        view.sprite = image;

        if(lockmap)
        {
            lockImage.enabled = true;
            // The tint multiplies the sprite's colors by 0.5, halving their brightness while
            // keeping them fully opaque.
            view.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
        else
        {
            lockImage.enabled = false;
            view.color = Color.white;
        }
    }
}
