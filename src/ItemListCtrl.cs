/*
 * Builds a horizontal row of item buttons from a template. CreatList destroys the previous clones
 * and clones the hidden template once per data entry under the panel, handing each clone its data.
 * Update can keep re-placing the clones every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemListCtrl : MonoBehaviour
{
	public RectTransform plane;
	public List<GameObject> list = new List<GameObject>();
	public GameObject copyobj;

	public Vector2 offset = new Vector2(0,40);
	public float distance = 65;
	// Use this for initialization
	void Start ()
	{
		// Only the clones are shown; the template stays hidden as the source.
		copyobj.SetActive(false);
	}


	public void CreatList(List<GameDataEditor.GDEItemData> datas)
	{
		foreach (GameObject t in list)
		{
			Destroy(t);
		}
		list = new List<GameObject>();
		for (int i = 0; i < datas.Count; i++)
		{
			GameObject obj = Instantiate(copyobj) as GameObject;
			obj.transform.SetParent(plane);
			obj.SetActive(true);
			obj.GetComponent<ItemBuyButton>().LoadData(datas[i]);

			// Slot i sits at offset.x + i*distance, so with the defaults the third item (i=2)
			// lands at (130, 40).
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(offset.x + i*distance , offset.y);
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
            	list.Add(obj);
		}
	}

    public bool FreshPosiionInGame;

	// Update is called once per frame
	public void Update ()
	{
	    // When set, re-applies the same layout each frame in case something else moves or rescales
	    // the clones.
	    if (FreshPosiionInGame)
	    {
            for (int i = 0; i < list.Count; i++)
            {

                list[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(offset.x + i * distance, offset.y);
                list[i].GetComponent<RectTransform>().localScale = Vector3.one;
            }
	    }
	}
}
