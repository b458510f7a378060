/*
 * Pulses this renderer's material color toward half-bright white and back, forever, with sine
 * easing. In the editor it also draws a red sphere of radius 5 at the object's position.
 */
using UnityEngine;
using DG.Tweening;

public class Pai : MonoBehaviour 
{
    public Material mat;
    private static bool show = true;

	// Use this for initialization
	void Start () 
	{
        // Renderer.material returns an instance for this renderer, so the tween doesn't recolor
        // other objects that share the material.
        mat = GetComponent<Renderer>().material;
        mat.DOColor(Color.white * 0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	}

    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 5);
        }
    }
}
