/*
 * Fills or drains an Image's fillAmount by speed every eachtime seconds, in the direction chosen
 * by isshow. The component disables itself once the image is full or empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskMoving : MonoBehaviour
{
    public Image image;
    public float totalLenth;
    public float duringTime;
    public float eachtime=0.35f;
    public float speed=0.05f;
    public bool isshow=true;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Time accrues only on frames without a step. With the defaults 0.05 and 0.35, going from
	    // 0 to 1 takes about 20 steps, a little over 7 s.
	    if (duringTime>= eachtime)
	    {
	        if (isshow)
	        {
	            if (image.fillAmount < 1)
	            {
                    image.fillAmount = image.fillAmount + speed;

                }
                else
	            {
	                GetComponent<MaskMoving>().enabled = false;
	            }

	        }else
	        {
	            if (image.fillAmount > 0)
	            {
                    image.fillAmount = image.fillAmount - speed;
                }
                else
                {
                    GetComponent<MaskMoving>().enabled = false;
                }
            }
            duringTime=0;
        }
        else
        {
            duringTime += Time.deltaTime;
        }
	}
}
