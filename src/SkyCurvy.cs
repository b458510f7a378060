/*
 * Deactivates every listed road spline shortly after Start. SearchCuevys fills the list from child
 * splines through the context menu.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class SkyCurvy : MonoBehaviour {

	public CurvySpline[] roads;

	// Use this for initialization
	void Start () {
		// Deactivation is deferred with Invoke, so the roads stay active for the first 0.1
		// seconds.
		Invoke ("SetAllRoadNoActive", 0.1f);
	}

	void SetAllRoadNoActive(){
		for (int i=0; i<roads.Length; i++) {
			roads[i].gameObject.SetActive(false);
		}
	}

	[ContextMenu("SearchCuevys")]
	public void SearchCuevys(){
		roads = transform.GetComponentsInChildren<CurvySpline> ();
	}

}
