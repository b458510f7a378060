using UnityEngine;

public class ParkTextrues : MonoBehaviour {

    public Color color;
    public Vector2 vec = Vector2.zero;
    public float speed = 1;
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().material.SetColor("_TintColor", color);

    }
	
	// Update is called once per frame
	void Update () {
        // The offset scrolls along x by speed per second and drops back to 0 once past 1. At speed
        // 0.5 it wraps every 2 s.
        vec.x += speed * Time.deltaTime;
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", vec);
        if (vec.x > 1)
            vec.x = 0;
    }
}
