/*
 * Places a UI image vertically between two reference points by a fraction, taken either from
 * pecent or from a passed value, and can refresh it on a timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIContrMover : MonoBehaviour
{

    public RectTransform downPoint;
    public RectTransform upPoint;
    public Image moverImage;

    public float pecent=0.01f;

    public bool canUse = true;
    public float dtime = 0.1f;


    void Start()
    {
       
    }

    void Update()
    {

    }

    public  void FreshPosition()
    {
        float offset = upPoint.anchoredPosition.y - downPoint.anchoredPosition.y;
        // The fraction is not clamped: with downPoint at -100, upPoint at 100 and pecent 0.25, the
        // image sits at -50, and values above 1 put it above upPoint.
        moverImage.rectTransform.anchoredPosition = new Vector3(moverImage.rectTransform.anchoredPosition.x, downPoint.anchoredPosition.y + offset * pecent);
    }

    public void FreshPositionWithValue(float _pecent)
    {
        float offset = upPoint.anchoredPosition.y - downPoint.anchoredPosition.y;
        moverImage.rectTransform.anchoredPosition = new Vector3(moverImage.rectTransform.anchoredPosition.x, downPoint.anchoredPosition.y + offset * _pecent);
    }

    /// <summary>
    /// Restarts itself by name every dtime seconds and skips only the refresh while canUse is
    /// false.
    /// </summary>
    IEnumerator DOUpdate()
    {
        if (!canUse)
        {
            yield return new WaitForSeconds(dtime);
            StartCoroutine("DOUpdate");
            yield break;
        }
        FreshPosition();
        yield return new WaitForSeconds(dtime);
        StartCoroutine("DOUpdate");
    }

}
