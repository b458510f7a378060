/*
 * A mission step that completes delayTime seconds after it starts.
 */
using UnityEngine;

public class DelayMission : MissionNode
{
    public float delayTime = 0.5f;
	
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(delayTime, "delayTime");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        // Invoke counts scaled time, so setting the time scale to zero pauses the delay.
        Invoke("MissionComplete", delayTime);
    }

}
