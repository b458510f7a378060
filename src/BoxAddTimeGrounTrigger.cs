using UnityEngine;

public class BoxAddTimeGrounTrigger : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider collider)
	{

	}

	void OnTriggerExit(Collider collider)
	{

	}
}
