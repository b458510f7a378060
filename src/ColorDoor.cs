/*
 * Cycles this object's material colour through half-brightness red, green and yellow, 0.3 seconds
 * each, looping forever from Start.
 */
using UnityEngine;
using DG.Tweening;
public class ColorDoor : MonoBehaviour
{
    Material mat;
    void Start()
    {
        mat = GetComponent<Renderer>().material;
        var sequen = DOTween.Sequence();
        sequen.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        sequen.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        sequen.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        sequen.SetLoops(-1).SetEase(Ease.Linear);
    }

}
