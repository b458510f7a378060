/*
 * Fills the area around this object's children with copies of the selected prefab. Each of
 * sizeOfCrowd copies is placed at a random child's position plus a random offset, turned to face
 * this object, and parented under it. Copies from an earlier run are destroyed first, so
 * SpawnCrowd can rebuild the crowd. A separate helper maps an animation state's position in
 * enumeration order to its clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrowdSpawner : MonoBehaviour
{
	private Animation animation;
	public int sizeOfCrowd = 1000;

	public GameObject[] options;
	public string[] optionsDesc;
	public int selectedOption = 0;

	private List<GameObject> spawnedObjects = new List<GameObject>();

	void Start ()
	{
		SpawnCrowd();
	}

	private void SpawnCrowd()
	{
		foreach(GameObject spawn in spawnedObjects)
			if(spawn)
				Destroy(spawn);
		spawnedObjects.Clear();

		List<int> spawnedIndices = new List<int>();
		int spawnPointCount = transform.childCount;
		for(int x = 0; x < sizeOfCrowd; ++x)
		{
			if(x > transform.childCount)
			{
				spawnedIndices.Clear();
			}

			// Picks only use the children that existed before any member was added. With no children,
			// GetChild fails.
			int spawnOnIndex = Random.Range(0, spawnPointCount); // Select a random place
			while(spawnedIndices.Contains(spawnOnIndex))
				spawnOnIndex = Random.Range(0, spawnPointCount);

			GameObject crowdMember = (GameObject)Instantiate(options[selectedOption]);
			// The offset is up to 20 units on x and z: each Random.value (0 to 1) is scaled by 10
			// and then doubled, so a roll of 0.5 gives 10.
			crowdMember.transform.position = transform.GetChild(spawnOnIndex).position + new Vector3(10.0f * Random.value, 0, 10.0f * Random.value)*2;
			crowdMember.transform.LookAt(transform, Vector3.up); //Without the vector3.up it would be the same to npc.transform.forward

			crowdMember.transform.parent = transform;
			spawnedObjects.Add(crowdMember);
		}
	}

	private string ClipIndexToName(int index)
	{
		AnimationClip clip = GetClipByIndex(index);
		if (clip == null)
			return null;

		return  clip.name;
	}


	private AnimationClip GetClipByIndex(int index)
	{
		// Counts states in enumeration order; a negative or too-large index runs the loop to its
		// end and returns null.
		int i = 0;
		foreach (AnimationState state in animation)
		{
			if (i == index)
			{
				return state.clip;
			}
			i++;
		}
		return null;
	}
}
