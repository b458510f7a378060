/*
 * Editor menu tool that trims a level layout at random. It keeps number random mission pieces and
 * one random final piece. It moves the start point onto one of the other mission pieces. It then
 * destroys every piece left in both lists immediately.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelCreator : MonoBehaviour
{
	public List<GameObject> missionlist;
	public List<GameObject> finallist;
	public Transform startpoint;

	public int number = 4;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	[ContextMenu("CreatLevel")]
	void CreartLevel()
	{
		// Entries removed here are the ones kept; missionlist needs more than number entries,
		// since a start point is then picked from what remains.
		for (int i = 0; i < number; i++)
		{
			missionlist.RemoveAt(Random.Range(0, missionlist.Count));
		}
		int n = Random.Range(0, missionlist.Count);
		startpoint.position = missionlist[n].transform.position;
		startpoint.rotation = missionlist[n].transform.rotation;

		finallist.RemoveAt(Random.Range(0, finallist.Count));

		// Lifts the start point 2.5 units along its own up axis.
		startpoint.Translate(0f, 2.5f, 0f);

		foreach (GameObject obj in missionlist)
		{
			DestroyImmediate(obj);
		}
		foreach (GameObject obj in finallist)
		{
			DestroyImmediate(obj);
		}
	}
}
