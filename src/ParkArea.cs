/*
 * Detects when a tracked object is parked inside a marked area: the center trigger must hold it
 * while all four side triggers are empty. The object must also be nearly still (horizontal speed
 * under 0.1) and, if needDir is set, face within 45 degrees of the area's forward axis. While all
 * of that holds, a timer fills a progress bar up to completeTime; then succeed latches and the
 * ParkOK message is sent with the parked object. With haveReset and doReset set, the area rearms
 * itself once the center has been empty for times seconds.
 */
using UnityEngine;
using System.Collections;

public class ParkArea : MonoBehaviour
{
	public ParkTriger[] Sides;
	public ParkTriger center;
	
	public float angle = 0, progress = 0, time = 0, completeTime = 2, times = 1;
	public bool succeed = false;

	public string ParkCompleteSendMessge = "ParkComplete";
	public GameObject parkinfo;
	public bool needSpeedZero = true;
	public bool needDir = false;
    public bool haveReset;
    public bool doReset;

    float targetSpeed = 0;

	public ParkInfo bar;
    public string SendMessageUpwards = "ParkOK";
    public bool useSendMessageUpwards = false;

    public bool forceParkOK = false;
	
    public bool canUse = true;
    public float waitTime = 1;

    public void SendParkOK()
    {
        // The message name comes from the SendMessageUpwards field; DontRequireReceiver means no
        // error is raised if nothing handles it.
        if (useSendMessageUpwards)
            gameObject.SendMessageUpwards(SendMessageUpwards, center.target.gameObject, SendMessageOptions.DontRequireReceiver);
        else
            gameObject.SendMessage(SendMessageUpwards, center.target.gameObject, SendMessageOptions.DontRequireReceiver);
    }

	void Update()
	{
        if(haveReset && doReset)
        {
            // The reset countdown runs only while the center is empty; times is refilled from
            // waitTime after each reset.
            if(center.hitCount <= 0)
            {
                times -= Time.deltaTime;
                if(times <= 0)
                {
                    doReset = false;
                    ResetState();
                    times = waitTime;
                }
            }
        }

        if (succeed)
			return;

		if (center.hitCount > 0 && !succeed)
				{
            if(needSpeedZero)
            {
                // Speed is read from the Rigidbody on the target's root object, with the vertical
                // part removed.
                Vector3 tmpSpeedVector = center.target.transform.root.GetComponent<Rigidbody>().velocity;
                tmpSpeedVector.y = 0;
                targetSpeed = tmpSpeedVector.magnitude;
            }
            else
            {
                // With needSpeedZero off, speed counts as zero, so the speed check below never
                // blocks.
                targetSpeed = 0;
            }
            
					if (Sides[0].hitCount == 0 &&
						Sides[1].hitCount == 0 && 
						Sides[2].hitCount == 0 && 
						Sides[3].hitCount == 0 && 
						center.hitCount > 0 && targetSpeed < 0.1f)
					{
						if (needDir)
						{
							angle = Vector3.Angle(transform.forward, center.target.forward);
							// Returning here leaves time unchanged, so a badly angled car pauses
							// the timer instead of resetting it.
							if (angle > 45)
								return;
						}
                    // forceParkOK succeeds on the first qualifying frame, with no timer and no
                    // bar.
                    if(forceParkOK)
                    {
                        succeed = true;
                        Hashtable args = new Hashtable();
                        args.Add("fuck", gameObject);
                        SendParkOK();
                    }
                    else
                    {
                        if (!bar)
                        {
                            bar = (Instantiate(parkinfo) as GameObject).GetComponent<ParkInfo>();
                        }
                        time += Time.deltaTime;
                        // For example, completeTime 2 at 60 frames per second needs about 120
                        // qualifying frames; time is then clamped to completeTime.
                        if (time >= completeTime)
                        {
                            time = completeTime;

                            succeed = true;
                            Hashtable args = new Hashtable();
                            args.Add("fuck", gameObject);
                            if (bar)
                                Destroy(bar.gameObject);
                            SendParkOK();
                        }
                        // progress still holds last frame's value here, because it is recalculated
                        // below.
                        bar.SetBar(progress);
                    }
                }
			else
			{
				// Any side contact or movement drops the timer back to zero.
				time = 0;
			}
			progress = time / completeTime;
		}
		else
		{
			if (bar)
				Destroy(bar.gameObject);
		}
	}

    public void ResetState()
    {
        progress = 0;
        succeed = false;
        time = 0;
        // Also clears the center trigger's state, so the area can't succeed again until a new
        // object enters.
        center.target = null;
        center.hitCount = 0;
    }

	public void EnableTrigger()
	{
		center.gameObject.SetActive(true);
	}
}
