/*
 * Steers a physics car along a chain of RoadPoint waypoints. Each frame it turns only around the
 * vertical axis toward the current point and switches to point.next once it is within 3 units.
 * Each physics step drives it forward at a fixed speed.
 */
using UnityEngine;

public class AICar : MonoBehaviour
{

    public RoadPoint point;
    private Vector3 oldRotation= Vector3.zero;
    private Vector3 saveangle = Vector3.zero;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (point == null)
        {
            return;
        }
        // LookAt is used only to read the yaw toward the point. The old rotation is restored right
        // after, so the turn below is limited to 100 degrees per second with pitch and roll
        // removed.
        oldRotation = transform.eulerAngles;
        transform.LookAt(point.transform);
        saveangle = transform.eulerAngles;
        transform.eulerAngles = oldRotation;
        saveangle.x = 0;
        saveangle.z = 0;
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(saveangle), 100 * Time.deltaTime);
        // When point.next is null, point becomes null and steering stops, but FixedUpdate keeps
        // driving the car forward.
        if (Vector3.Distance(transform.position, point.transform.position) < 3)
        {
            point = point.next;
        }
    }

    void FixedUpdate()
    {
        // Assigning velocity every physics step discards speed built up earlier, so the car moves
        // at 10 units per second along its facing. The downward force is added after that
        // assignment.
        GetComponent<Rigidbody>().velocity = transform.forward * 10;
        GetComponent<Rigidbody>().AddForce(-transform.up*10000);

    }
    
}
