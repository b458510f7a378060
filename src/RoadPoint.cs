using UnityEngine;

public class RoadPoint : MonoBehaviour {
	public RoadPoint next;
	// Use this for initialization
	void Start () 
	{
		// The point removes itself when the scene starts, so the trigger logic below runs only
		// before that.
		Destroy(gameObject);
	}

    void LoadCar()
    { }

	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnDrawGizmos()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (next == null && other.GetComponent<RoadPoint>())
		{
			next = other.GetComponent<RoadPoint>().next;
			Destroy(other.gameObject);
		}
	}
}
