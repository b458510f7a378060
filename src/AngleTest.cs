using UnityEngine;

public class AngleTest : MonoBehaviour {

    public GameObject cube1;
    public GameObject cube2;
    public float angles;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    [ContextMenu("计算角度")]
    public void getAngles()
    {
        angles =  angle_360 (cube1.transform.forward, cube2.transform.forward);
    }

    float angle_360(Vector3 from_, Vector3 to_)
    {
        // Vector3.Angle never goes above 180 degrees; the cross product's y tells a turn to the
        // left, counted as 360 minus the angle, so the result runs 0 to 360.
        Vector3 v3 = Vector3.Cross(from_, to_);
        float angle = Vector3.Angle(from_, to_);
        if (v3.y < 0)
            return 360 - angle;
        return angle;
    }
}
