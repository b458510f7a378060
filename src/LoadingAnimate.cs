using UnityEngine;

/// <summary>
/// The fields are assigned in the Inspector. No logic runs here.
/// </summary>
public class LoadingAnimate : MonoBehaviour 
{
	public Loading loading;
	public RectTransform car;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
