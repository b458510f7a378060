/*
 * Loads each scene listed in sceneNames when the object starts, if autoLoad is set.
 */
using UnityEngine;

public class MultiScene : MonoBehaviour {

	public Object[] scenes;
	public string[] sceneNames;
	
	public enum loadType
	{
		LoadLevel,
		LoadLevelAdditive,
		LoadLevelAdditiveAsync,
		LoadLevelAsync,
	};
	
	public bool autoLoad = true;
	public loadType _loadType = loadType.LoadLevelAdditive;
	
	// Use this for initialization
	void Start ()
	{
		if(autoLoad)
			LoadLevel();
	}
	
	public void LoadLevel ()
	{
		// Only the LoadLevelAdditive type triggers a load; with any other _loadType, nothing is
		// loaded.
		for(int i=0;i<sceneNames.Length;i++)
		{
			if(_loadType==loadType.LoadLevelAdditive)
			{
				Application.LoadLevelAdditive(sceneNames[i]); 
			}
		}
	}
}
