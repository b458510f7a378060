/*
 * Gives a balloon a random uniform size, keeps it turned relative to the main camera, and can
 * optionally wander it between random waypoints. Start picks the size and the first destination,
 * then launches a coroutine that re-aims every 0.1 s. Update moves toward the destination and
 * chooses a new one on arrival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HotairBalloonAutoMove : MonoBehaviour {

    public List<Transform> bolloonPositions ;
    public bool requireMainCamera = true;
    public int direction = 1;
    public Vector3 targetForward;
    Transform target;
    Transform current;

    public float moveSpeed = 20;
  
    [Range(.5f,1)]
    public float minScale = .5f;
    [Range(1f, 3f)]
    public float maxScale = 3f;
    public bool useAutoMove = false;
    Vector3 dest = new Vector3();
    // Use this for initialization
    void Start () {
        // Uses only the x scale as the base, so a non-uniform scale becomes uniform. For example,
        // x = 2 and a roll of 1.5 gives 3 on all axes.
        float s = UnityEngine.Random.Range(minScale, maxScale)* this.transform.localScale.x;
        this.transform.localScale = new Vector3(s,s, s);
        if (requireMainCamera)
        {
            target = Camera.main.transform;
        }
        current = transform;
        dest = randomPosition();
        StartCoroutine ("DoUpdate");
    }
   
    // Update is called once per frame
    void Update () {
        if (useAutoMove) {
            // Being within 5 units counts as arrived; the new random waypoint may be the same one.
            if (Vector3.Distance(this.transform.position, dest) <= 5) {
                dest = randomPosition();
            	}
            else {
                this.transform.position = Vector3.MoveTowards(this.transform.position, dest, moveSpeed * Time.deltaTime);
            }
        }
	}
    IEnumerator DoUpdate()
    {
        while (true) {
            if (target != null)
            {
                // Flattened to the horizontal plane. With direction 1 the balloon faces away from
                // the camera, and with -1 it faces toward it.
                targetForward = current.position - target.position;
                targetForward.y = 0;
                targetForward *= direction;
                current.forward = targetForward.normalized;
            }
            yield return new WaitForSeconds(0.1f);
        }
       
    }

    Vector3 randomPosition()
    {
        if (bolloonPositions.Count > 0)
        {
            return bolloonPositions[UnityEngine.Random.Range(0, bolloonPositions.Count)].position;
        }
        // With no waypoints the balloon's own position is returned, so auto-move keeps re-picking
        // and the balloon stays put.
        return this.transform.position;
    }
}
