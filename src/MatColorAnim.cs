/*
 * Pulses a mesh's shader colour by tweening its alpha to 0.1 and back on the renderer's own
 * material instance. Stopping restores the colour saved at Start.
 */
using UnityEngine;
using DG.Tweening;

public class MatColorAnim : MonoBehaviour
{
    public Material material;
    public Color tempColor;

    public bool autoPlay = false;
    public float time = 1;

    public string shaderColorName = "_TintColor";

    void Start()
    {
        material = GetComponent<MeshRenderer>().material;
        tempColor = material.GetColor(shaderColorName);
        if (autoPlay)
        {
            StartMaterialAnimation();
        }
    }

    [ContextMenu("StartMaterialAnimation")]
    public void StartMaterialAnimation()
    {
        // Yoyo looping 10000 times, each loop lasting time seconds, keeps the pulse going until
        // StopMaterialAnimation kills it.
        material.DOColor(new Color(tempColor.r, tempColor.g, tempColor.b, 0.1f), shaderColorName, time).SetLoops(10000, LoopType.Yoyo);
    }
    [ContextMenu("StopMaterialAnimation")]
    public void StopMaterialAnimation()
    {
        material.DOKill();
        material.SetColor(shaderColorName, tempColor);
    }
}
