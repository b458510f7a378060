/*
 * Destroys its own GameObject dalaySecond seconds after Start runs.
 */
using UnityEngine;

public class DelayDistroy : MonoBehaviour {

    public float dalaySecond = 10;

	void Start () {
        Destroy(gameObject, dalaySecond);
	}
	
}
