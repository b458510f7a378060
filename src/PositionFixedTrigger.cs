/*
 * Straightens a small car that enters this trigger while frontTrigger has no hits and the car
 * faces within 30 degrees of the trigger's forward. The car takes the trigger's yaw, slides onto
 * the trigger's forward axis and keeps its speed along the new heading. With keep set, Update
 * repeats the yaw and position correction, and exiting releases the car.
 */
using UnityEngine;

public class PositionFixedTrigger : MonoBehaviour {

    public GameObject target;
    public bool keep;
    public ParkTriger frontTrigger;

    /// <summary>
    /// The first correction waits 0.5 seconds and later ones run every 0.1 seconds. The timer is
    /// not reset when the target changes.
    /// </summary>
    private float times = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (keep && target != null)
        {
            times -= Time.deltaTime;
            if (times < 0)
            {
                Vector3 fwd = target.transform.forward;
                fwd.y = 0;
                Vector3 fwd1 = transform.forward;
                fwd1.y = 0;
                if (Vector3.Angle(fwd, fwd1) < 30)
                {
                    target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x,transform.eulerAngles.y,target.transform.eulerAngles.z);
                    fwd = transform.InverseTransformPoint(target.transform.position);
                    // Zeroing local x removes only the sideways offset. For example, a car at
                    // local (0.4, 0, 3) moves to (0, 0, 3) and keeps its distance along the
                    // trigger.
                    fwd.x = 0;
                    fwd = transform.TransformPoint(fwd);
                    target.transform.position = fwd;
                }
                times = 0.1f;
            }
           
        }
	}

    void OnTriggerExit(Collider other)
    {
        if (target != null && other.transform.root.gameObject == target)
            target = null;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name.Contains("SmallCar") && frontTrigger.hitCount == 0)
        {
            target = other.transform.root.gameObject;
            Vector3 fwd = other.transform.forward;
            Vector3 fwd1 = transform.forward;
            if (Vector3.Angle(fwd, fwd1) < 30)
            {
                target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x, transform.eulerAngles.y, target.transform.eulerAngles.z);
                fwd = transform.InverseTransformPoint(target.transform.position);
                fwd.x = 0;
                fwd = transform.TransformPoint(fwd);
                target.transform.position = fwd;
                target.GetComponent<Rigidbody>().angularVelocity = new Vector3(0,0,0);
                target.GetComponent<Rigidbody>().velocity = target.transform.forward * target.GetComponent<Rigidbody>().velocity.magnitude;
            }
        }
    }
}
