/*
 * Draws one indicator dot per page of a PageSelect and highlights the current page. Start waits
 * 0.1 seconds before Creat builds the dots. After that, Update restyles every dot each frame from
 * selector.nowPage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour {
	public PageSelect selector;
	public Sprite choosePoint;
	public Sprite noChoosePoint;

	public Color choosePointColor = Color.white;
	public Color noChoosePointColor = Color.white;

	public List<Image> points = new List<Image>();
	public float xDistance = 10;
	public float yDistance;
	public Vector2 positionOffset;
	public bool freashPositionInRuntime;

	// Use this for initialization
	void Start () 
	{
		points.Clear();
		Invoke("Creat", 0.1f);
	}

	public void Creat()
	{
		for(int i = 0; i < points.Count; i++)
		{
			if(points[i] != null)
			{
				// The old dot objects are destroyed first, so Creat can rebuild the row when the
				// page count changes.
				Destroy(points[i].gameObject);
			}
		}
		points.Clear();
		for(int i = 0; i < selector.maxPage; i++)
		{
			GameObject go = new GameObject();
			go.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
			go.name = "point" + i;
			go.transform.SetParent(transform);
			go.transform.localScale = Vector3.one;
			points.Add(go.GetComponent<Image>());
		}
		FreashPosition();
	}

	void FreashPosition()
	{
		for(int i = 0; i < points.Count; i++)
		{
			// Dots are laid out on a line: dot 2, with xDistance 10 and yDistance 0, sits at (20,
			// 0) plus positionOffset.
			points[i].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (i * xDistance, i * yDistance) + positionOffset;
		}
	}

	void FreashPoint()
	{
		if(points.Count > 0)
		{
			for(int i = 0; i < points.Count; i++)
			{
				points[i].sprite = noChoosePoint;
				points[i].color = noChoosePointColor;
				points[i].SetNativeSize();
			}
			// nowPage must be below points.Count, or the list indexer throws.
			points[selector.nowPage].sprite = choosePoint;
			points[selector.nowPage].color = choosePointColor;
			points[selector.nowPage].SetNativeSize();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(freashPositionInRuntime)FreashPosition();
		FreashPoint();
	}
}
