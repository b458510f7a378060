using UnityEngine;

public class RawImageCamera: MonoBehaviour
{
    public Camera camera;

    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera_Model");
    }

    // Update is called once per frame
    void Update()
    {
    }

}
