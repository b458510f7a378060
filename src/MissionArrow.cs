/*
 * A guidance arrow. In LateUpdate it sits on target and turns horizontally toward lookTarget. It
 * is hidden by zero scale when there is no lookTarget or user car, when the horizontal distance is
 * under 20 or over 5000, or when show is false. Each frame it then works out a new tilt in
 * angleOffset, from the angle between target's forward and its own.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour {
	public Transform target;
	public Transform lookTarget;
    public Vector3 angleOffset;
    public Material arrowMat;
	// Use this for initialization
    Vector3 point;
    Vector3 point2;
    public float value1 = 15;
    public float value2 = 20;
    public bool show = true;
	void Start () {
	
	}

    public void ChangeColor(Color color)
    {
        // Sets the color on the material asset itself, so every renderer sharing arrowMat changes.
        arrowMat.SetColor("_Color", color);
    }

	// Update is called once per frame
	void LateUpdate () {
        if (lookTarget == null || UserVehicles.GetSington().nowUserCar == null)
        {
            transform.localScale = Vector3.zero;
            return;
        }
		transform.position = target.position;
		transform.LookAt(lookTarget.transform.position);
        // Keeps only the yaw, so the arrow lies flat before the tilt is added.
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        // This applies the angleOffset calculated in the previous frame.
        transform.Rotate(angleOffset);

        point = lookTarget.transform.position;
        // Height is ignored, so the distance limits are horizontal only.
        point.y = transform.position.y;
        if (Vector3.Distance(point, transform.position) < 20 || Vector3.Distance(point, transform.position) > 5000)
		{
			transform.localScale = Vector3.zero;
		}else{
			transform.localScale = Vector3.one;
		}

        if (!show)
        {
            transform.localScale = Vector3.zero;
        }

        point = target.forward;
        point.y = 0;
        point = point.normalized;

        point2 = transform.forward;
        point2.y = 0;
        point2 = point2.normalized;

        // With a 90° angle between the forward vectors, ang is 0 and ratio is 0, giving a tilt of
        // x 0 and z 20. With 0° or 180°, ratio is 1, giving x 15 and z 0.
        var ang = Vector3.Angle(point,point2)-90;
        var ratio = Mathf.Abs(ang) / 90;
        angleOffset.x = ratio * value1;
        angleOffset.z = (1-ratio) * value2;

	}
}
