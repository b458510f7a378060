/*
 * Tracks one delivery zone for forklift boxes. Boxes whose id matches the zone's id are counted
 * when they enter its trigger and uncounted when they leave, and each move adds or removes addTime
 * seconds on a countdown. A coroutine ticks that countdown once per second. When it reaches zero,
 * the zone hides its mesh and collider until addADTime gives it more time. Counts and time feed
 * the UI labels and the mission counter, and in the forklift challenge mode they also feed the
 * game rule's per-zone time list. Shovel colliders inside the zone and the boxes' forklift flags
 * decide what CheckReadyFinish reports.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using ExtensityMethodLibrary;
using DG.Tweening;

public class ForkliftBoxArea : MonoBehaviour
{
    public int boxNumber;
    public int id;
    public Text boxNumberText;
    public string boxNumberTrail;
    public List<Text> boxNumberAddtionTexts = new List<Text>();
    public Text remainTimeText;

    public int shovelColliderHit;

    public List<Collider> shoveColliders = new List<Collider>();

    public float startTime = 60.0F;
    public float addTime = 5.0F;
    public bool updateTime = true;

    public MatColorAnim matColorAnim;

    public bool boxIsIn = false;

	public List<ForkliftBox> forkliftBox = new List<ForkliftBox>();
	
	public bool canAutoFixItem = false;
	public Transform[] positions;
    public List<Text> rewardMoneyEachBoxText = new List<Text>();

    public void SetRewardMoneyEachBox(int reward)
    {
        for (int i = 0; i < rewardMoneyEachBoxText.Count; i++)
        {
            rewardMoneyEachBoxText[i].text=reward.ToString();
        }
    }

    public void Start()
    {
        // Registers for three notification names that match this class's own public methods.
        NotificationCenter.DefaultCenter.AddObserver(this, "addADTime");
		NotificationCenter.DefaultCenter.AddObserver(this, "setBoxInPositon");
        NotificationCenter.DefaultCenter.AddObserver(this, "freshCarparkTimeList");

        // Start's call and the coroutine's first pass both run before any wait, so with the
        // default of 60 the label first reads 58 Secs.
        DoUpdateTime();
        FreshNumberText();
        StartCoroutine(UpdateTime());
        matColorAnim = GetComponentInChildren<MatColorAnim>();
    }

    public void addADTime()
    {
        startTime += CarParkGameRule.single.mode4AddTime;
        ToggleUpdateTimeFlag(true);
    }

    /// <summary>
    /// Each pass waits one second and then starts a fresh copy of itself, so the tick keeps running
    /// while updateTime is false and only the decrement is skipped.
    /// </summary>
    IEnumerator UpdateTime()
    {
        if (updateTime)
        {
            DoUpdateTime();
        }

        yield return new WaitForSeconds(1);
        StartCoroutine(UpdateTime());
    }

    public void DoUpdateTime()
    {
        // The label truncates toward zero: 0.5 seconds left ticks to -0.5, which shows 0 Secs and
        // stops the countdown.
        startTime--;
        remainTimeText.text = ((int)startTime).ToString() + " Secs";
        if (startTime <= 0)
        {
            ToggleUpdateTimeFlag(false);
        }
    }

    void ToggleUpdateTimeFlag(bool flag)
    {
        updateTime = flag;
        // Disabling the BoxCollider also stops trigger events, so no boxes are counted or
        // uncounted while the time is out.
        GetComponent<MeshRenderer>().enabled = flag;
        GetComponent<BoxCollider>().enabled = flag;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ForkliftBox")
        {
            ForkliftBox box = other.GetComponent<ForkliftBox>();
            Debug.Log("OnTriggerEnter:"+box.name+" --> Old isonbox " + box.isonBox+" -> "+Time.time,box);
            // The isonBox flag keeps a box from being counted twice on repeated enters; boxes for
            // another zone only play the exit sound.
            if (!box.isonBox)
            {
                if (box.id == this.id)
                {
                    box.isonBox = true;
                    boxNumber++;

                    startTime += addTime;
                    //对叉车模式6 时间的单独特殊处理
                    if (CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
                    {
                        CarParkGameRule.single.addMode6Time(true, addTime, this.id);
                        NotificationCenter.DefaultCenter.PostNotification(this, "freshCarparkTimeList");
                        CarParkGameRule.single.mode6FreshTime();
                    }
                    CarParkGameRule.single.ingameMission.completeMissionNumber++;
                    FreshNumberText();
                    NotificationCenter.DefaultCenter.PostNotification(this, "FreshBoxNumber");
                    MasterAudio.PlaySound("ForkLiftEnter");
					// The slot index is taken before the box is added, so the first box gets
					// positions[0]; with three slots the fourth box wraps back to positions[0].
					if(positions.Length>0)
					{
						AutoFixItem(box,positions[forkliftBox.Count%positions.Length]);
					}
					
					forkliftBox.Add(box);
                    DoAnim();
                }
                else {
                    MasterAudio.PlaySound("ForkLiftExit");
                }
            }
        }
        if (other.name == "shovelCollider")
        {
            // shovelColliderHit is the number of distinct shovel colliders left in the list after
            // it has passed through ClearNullItem.
            ExtensityMethodLibrary.ExtensityMethod.ClearNullItem(ref this.shoveColliders);
            if (!this.shoveColliders.Contains(other))
            {
                this.shoveColliders.Add(other);
            }
            this.shovelColliderHit = this.shoveColliders.Count;
        }
    }
	//车厢内箱子按排列方式摆好
	public void AutoFixItem(ForkliftBox targetBox,Transform targetPosition)
	{
		// Does nothing unless auto arranging is on; the caller still adds the box to forkliftBox
		// either way.
		if(!canAutoFixItem)return;
		
		// Clearing isOnForklift lets CheckReadyFinish accept this box, and disabling its colliders
		// stops it from firing further triggers while it is moved.
		targetBox.isOnForklift = false;
		List<Collider> colliders = new List<Collider>();
		colliders.AddRange(targetBox.GetComponentsInChildren<Collider>());
		for(int i=0;i<colliders.Count;i++)
		{
			if(colliders[i].enabled==true)
			colliders[i].enabled = false;
		}

		//判断朝向
		Vector3 targetBoxForward = targetBox.transform.forward;
		// Only horizontal headings are compared. If the box faces more than 90 degrees away from
		// the slot, the target yaw is turned by 180 so the box settles end for end instead of
		// spinning round: a box at yaw 170 entering a slot at 0 ends at 180.
		targetBoxForward.y=0;
		Vector3 targetPositionForward = targetPosition.forward;
		targetPositionForward.y = 0;
		Vector3 targetPositionRotation = targetPosition.rotation.eulerAngles;

		if(Vector3.Angle(targetBoxForward,targetPositionForward)>90)
		{	
			targetPositionRotation.y += 180;
		}

		//设置参数
		targetBox.GetComponent<Rigidbody>().isKinematic = true;
        // The body is made kinematic first so physics does not undo the one-second move and rotate
        // tweens.
        targetBox.transform.DOMove(targetPosition.position, 1);
        targetBox.transform.DORotate(targetPositionRotation, 1);
	}

    public void FreshNumberText()
    {
        boxNumberText.text = boxNumber.ToString() + boxNumberTrail;
        for (int i = 0; i < boxNumberAddtionTexts.Count; i++)
        {
            boxNumberAddtionTexts[i].text = boxNumberText.text;
        }
    }

    public void freshCarparkTimeList()
    {
        // Writes this zone's remaining time into the game rule's list at index id, so id must be a
        // valid index there.
        CarParkGameRule.single.timeList[this.id] = startTime;
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ForkliftBox")
        {
            ForkliftBox box = other.GetComponent<ForkliftBox>();
            Debug.Log("OnTriggerExit:" + box.name + " --> Old isonbox " + box.isonBox + " -> " + Time.time, box);
            // Only a box that this zone itself counted is taken off again.
            if (box.id == this.id&&box.isonBox)
            {
                box.isonBox = false;
                boxNumber--;
				
                startTime -= addTime;
                // Time cannot go negative: 3 seconds left minus an addTime of 5 gives 0, not -2.
                if (startTime <= 0)
                {
                    startTime = 0;
                }
                //对叉车模式6 时间的单独特殊处理
                if (CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
                {
                    CarParkGameRule.single.addMode6Time(false, addTime, this.id);
                    NotificationCenter.DefaultCenter.PostNotification(this, "freshCarparkTimeList");
                    CarParkGameRule.single.mode6FreshTime();
                }
                CarParkGameRule.single.ingameMission.completeMissionNumber--;

                FreshNumberText();
                NotificationCenter.DefaultCenter.PostNotification(this, "FreshBoxNumber");

                MasterAudio.PlaySound("ForkLiftExit");
                this.forkliftBox.Remove(box);
                DoAnim();
            }
        }
        if (other.name == "shovelCollider")
        {
            ExtensityMethodLibrary.ExtensityMethod.ClearNullItem(ref this.shoveColliders);
            if (this.shoveColliders.Contains(other))
            {
                this.shoveColliders.Remove(other);
            }
            this.shovelColliderHit = this.shoveColliders.Count;
        }
    }

    public void DoAnim()
    {
        // Every label here needs a TranformScaleTween component on the same object.
        boxNumberText.GetComponent<TranformScaleTween>().DoScale();
        for (int i = 0; i < boxNumberAddtionTexts.Count; i++)
        {
            boxNumberAddtionTexts[i].GetComponent<TranformScaleTween>().DoScale();
        }
        remainTimeText.GetComponent<TranformScaleTween>().DoScale();
    }
	
	//自动装箱消息
	public void setBoxInPositon()
	{
		// With auto arranging on, AutoFixItem has already tweened each box into its slot, so no
		// snapping is done here.
		if(canAutoFixItem){
			
			return;
		}
		
		for(int i=0; i<this.forkliftBox.Count;i++)
		{
			// Boxes are placed in list order and wrap back to positions[0] once the slots run
			// out, as in OnTriggerEnter.
			if(forkliftBox[i]!=null&&positions.Length>0&&positions[i%positions.Length]!=null)
			{
				forkliftBox[i].transform.position = positions[i%positions.Length].position;
				forkliftBox[i].transform.rotation = positions[i%positions.Length].rotation;
			}
		
		}
	
	}

    /// <summary>
    /// 车厢上箱子的状态修改
    /// </summary>
    /// <param name="isFreesed">true:表示箱子从车厢剥离 false:表示箱子又放到车厢上来</param>
    public void SetForkliftBoxFreesed(bool isFreesed = true)
    {
        // Freeing a box removes its Rigidbody and parents it to this zone so it moves with the
        // zone. Restoring it adds a new Rigidbody of mass 50 and parents it to
        // transform.root.parent, which detaches it to the scene root because a root transform has
        // no parent.
        for (int i = 0; i < forkliftBox.Count; i++)
        {
            if (isFreesed)
            {
                //把箱子状态设置为自由状态
                Destroy(forkliftBox[i].GetComponent<Rigidbody>());
                forkliftBox[i].transform.SetParent(transform);
            }
            else
            {
                //把箱子状态设置为非自由状态
                Rigidbody rb = forkliftBox[i].gameObject.AddComponent<Rigidbody>();
                rb.mass = 50;
                forkliftBox[i].transform.SetParent(transform.root.parent);
            }
        }
    }
	
	public bool CheckReadyFinish(int needBoxNumber)
	{
		// Ready means enough boxes, no shovel collider left inside unless auto arranging is on,
		// and no listed box still marked as on the forklift. With 3 needed, 3 counted and one
		// shovel collider inside, it returns false unless canAutoFixItem is set.
		bool result = false;
		if(boxNumber>=needBoxNumber)
		{
			//如果需要自动归置
			//就不需要判断了
			if(canAutoFixItem||shovelColliderHit<=0)
			{
				result = true;
			}
		}
		if(result)
		{
			for(int i=0;i<forkliftBox.Count;i++)
			{
				if(forkliftBox[i].isOnForklift)
				{
					result = false;
					break;
				}
			}
		}
		return result;
	
	}

    public void SetForkliftBoxOnlyOnView(Transform targetParent)
    {
        for (int i = 0; i < forkliftBox.Count; i++)
        {
            // Each box is reparented, moved to the Default layer and untagged. Then only its
            // ForkliftBox component is destroyed, so the object stays visible but no longer
            // matches the ForkliftBox tag checks in the triggers.
            forkliftBox[i].transform.SetParent(targetParent);
            forkliftBox[i].gameObject.layer = (int)SRLayers.Default;
            forkliftBox[i].tag = "Untagged";
            Destroy(forkliftBox[i]);
        }
    }
}
