/*
 * Drives a crane mounted on a vehicle. Opening stops the car, detaches the crane root under a
 * frozen Rigidbody and plays the open sequence; closing reattaches the root and then hands driving
 * back to the car. While the crane is open and no sequence runs, UpdateControl turns four input
 * axes into speeds and directions for the body, arm, stretch and cord joint items. The disc
 * follows the cord end with SmoothDamp, and the move sound follows whether any sequence or joint
 * item is active while the game runs.
 */
using UnityEngine;
using JointItems;
using CnControls;
public class CraneControl : MonoBehaviour
{
    public bool canControl = true;
    /// <summary>
    /// Axis values with a smaller magnitude are set to zero.
    /// </summary>
    public float controlInputMinOffset = 0.01f;
    /// <summary>
    /// Dominance ratio used by ClampSingleInput.
    /// </summary>
    public float controlSingleInputMultiValue = 1.5f;

    /// <summary>
    /// x is the lowest allowed cord value and y the highest. While the crane is open they are
    /// recomputed each frame.
    /// </summary>
    public Vector2 discCrodLimit = Vector2.zero;
    public float discMinGroudOffset = 0.01f;
    public float discCrodOpenMinLength = 1;
    public float discSmoothDampDuration = 0.5f;

    [HideInInspector]
    public Vector2 craneRotationInput = Vector2.zero;
    [HideInInspector]
    public Vector2 craneRotationInputScale = Vector2.one;
    [HideInInspector]
    public Vector2 craneRotationItemSpeed = Vector2.zero;
    /// <summary>
    /// x drives the stretch item and y drives the cord. The handerStretchItemSpeed components scale
    /// them the same way.
    /// </summary>
    public Vector2 handerStretchInput = Vector2.zero;
    public Vector2 handerStretchInputScale = Vector2.one;
    public Vector2 handerStretchItemSpeed = Vector2.zero;

    public string bodyRotationAxisName = "CraneHorizontal";
    public string armRotationAxisName = "CraneArmVertical";
    public string armStretchAxisName = "CraneStretchVertical";

    public string craneCordAxisName = "CraneCordVertical";
    public bool inOpenState;
    public bool inSequenceAtion;
    public bool inMoveingCrane;

    public AudioSource moveSound;

    /// <summary>
    /// While set, a loaded cargo is held at cargoTargetRotation as the cord moves.
    /// </summary>
    private bool isRotateCargo = true;
    public RotateLocalItem body;
    public RotateLocalItem hander;
    public LineItem stretchHander;
    public JointItemSequenceAction openCraneSequenceAction;
    public JointItemSequenceAction closeCraneSequenceAction;

    public DiscControl disc;
    public Transform discArmConnectTarget;
    public Transform discArmConnectRoot;
    public MoveLocalItem discCrodItem;
    /// <summary>
    /// SmoothDamp velocity, passed by ref so it carries over between frames.
    /// </summary>
    public Vector3 discNowSmoothDampSpeed;

    public Vector3 cargoTargetRotation;
    public float cargoTargetRotationY;
    public float cargoHeight = 1.5f;

    [HideInInspector]
    public Vector3 shadowPosition;
    public Transform craneCameraTarget;
    public Transform craneRootItem;


    [HideInInspector]
    public CarParkGameRule gamerule;
    /// <summary>
    /// The original parent and local pose are captured on the first open and restored on every
    /// close.
    /// </summary>
    Transform targetParent;
    Vector3 craneItemLocalPosition;
    Vector3 craneItemLocalRotaiton;
    public Rigidbody craneRigid;
    public Cargocontrol loadedCargo;
    // Use this for initialization

    void Start()
    {
        disc.FreshDiscShadow();
        disc.crane = this;
        disc.currentCargo = null;
        ResetJointItemActionSpeed();
        gamerule = CarParkGameRule.single;
    }

    // Update is called once per frame
    void Update()
    {
        if (canControl)
        {
            if (inOpenState)
            {
                // The limits are refreshed before UpdateControl so its clamps use the current arm
                // angle and cargo.
                CaculateCordLengthLimit();
                if (discCrodItem.InActionState())
                {
                    if (isRotateCargo && loadedCargo != null)
                    {
                        loadedCargo.gameObject.transform.rotation = Quaternion.Euler(cargoTargetRotation);
                    }
                }
                if (!inSequenceAtion)
                {
                    UpdateControl();
                }
            }
            // The disc copies the connect root's rotation but only eases toward the cord end. With
            // a duration of 0.5 it catches up in about half a second.
            discArmConnectRoot.position = discArmConnectTarget.position;
            disc.transform.rotation = discArmConnectRoot.transform.rotation;
            disc.transform.position = Vector3.SmoothDamp(disc.transform.position, discCrodItem.transform.position, ref discNowSmoothDampSpeed, discSmoothDampDuration);
        }

        // Computed every frame, even when canControl is false.
        inMoveingCrane = IsCraneMoveing();

        if (CarParkGameRule.single != null)
        {
            if (CarParkGameRule.single.gameState == CarParkGameRule.GameState.running)
            {
                // The sound is silenced when the time scale is below 0.1 or the game is not
                // running. With no game rule present the sound is left as it is.
                if (TimeManager.scale >= 0.1f)
                {
                    ToggleMoveSound(inMoveingCrane);
                }
                else
                {
                    ToggleMoveSound(false);
                }
            }
            else
            {
                ToggleMoveSound(false);
            }
        }
    }

    /// <summary>
    /// True when either sequence is running or when the body, arm, optional stretch item or cord
    /// reports an active action. The result is also stored in inMoveingCrane.
    /// </summary>
    public bool IsCraneMoveing()
    {
        bool moveFlag = false;
        if (!moveFlag)
        {
            if (openCraneSequenceAction.inSequenceActionState || closeCraneSequenceAction.inSequenceActionState)
            {
                moveFlag = true;
            }
        }

        if (!moveFlag && body.InActionState())
        {
            moveFlag = true;
        }
        if (!moveFlag && hander.InActionState())
        {
            moveFlag = true;
        }
        if (stretchHander != null && !moveFlag && stretchHander.InActionState())
        {
            moveFlag = true;
        }

		if (discCrodItem != null &&  !moveFlag && discCrodItem.InActionState())
        {
            moveFlag = true;
        }
        inMoveingCrane = moveFlag;
        return moveFlag;
    }



    /// <summary>
    /// Checks only the open and close sequences, not the individual joint items.
    /// </summary>
    public bool IsCraneInProsess()
    {
        bool moveFlag = false;
        if (!moveFlag)
        {
            if (openCraneSequenceAction.inSequenceActionState || closeCraneSequenceAction.inSequenceActionState)
            {
                moveFlag = true;
            }
        }
        return moveFlag;
    }



    /// <summary>
    /// Play and Stop are called only on a change, so a playing clip is not restarted every frame.
    /// </summary>
    public void ToggleMoveSound(bool playFlag)
    {
        if (playFlag)
        {
            if (!moveSound.isPlaying)
            {
                moveSound.Play();
            }
        }
        else if (moveSound.isPlaying)
        {
            moveSound.Stop();
        }
    }

    void CaculateCordLengthLimit()
    {
        // Highest cord value = connect point height − ground offset − cargo height. For a height
        // of 6, an offset of 0.01 and a cargo height of 1.5, it is 4.49.
        discCrodLimit.y = discArmConnectTarget.transform.position.y - discMinGroudOffset;
        if (disc.currentCargo != null)
        {
            discCrodLimit.y -= disc.currentCargo.height;
        }
        discCrodLimit.x = discCrodOpenMinLength;
        if (disc.currentCargo != null)
        {
            // With cargo, the lowest value is tan(arm angle) × (half the cargo length + the open
            // minimum). An arm at 45°, a length of 4 and a minimum of 1 give 1 × 3 = 3.
            discCrodLimit.x = Mathf.Tan(hander.GetCurrentValue() * Mathf.Deg2Rad) * (disc.currentCargo.length / 2 + discCrodOpenMinLength);
        }
    }

    #region Change control

    public System.Action changeControlFinishAction;
    /// <summary>
    /// Any carried cargo is unloaded first. If the state must change, the callback runs after the
    /// sequence ends; otherwise canControl is set and the callback runs at once.
    /// </summary>
    public void ChangeControl(bool isCraneMode,System.Action callback)
    {
        if (disc.currentCargo != null)
        {
            disc.ForceUnLoad();
        }
        changeControlFinishAction = callback;
        if (isCraneMode != inOpenState)
        {
            if (isCraneMode)
            {
              OpenHanders( ChangeControlFinish);
            }
            else
            {
				CloseHanders(ChangeControlFinish);
            }
        }
        else
        {
            canControl = isCraneMode;
            ChangeControlFinish();
        }
    }

    public void ChangeControlFinish()
    {
        if (changeControlFinishAction != null)
        {
            changeControlFinishAction();
        }
    }

    #endregion


    public System.Action openHandersFinishAction;
    public void OpenHanders()
    {
        OpenHanders(null);
    }


    /// <summary>
    /// Turns the crane on.
    /// 
    /// </summary>
    public void OpenHanders( System.Action callback )
    {
        // The car is stopped and detached before the open sequence starts.
        DealCraneParent(true);
        canControl = true;
        openHandersFinishAction = callback;
        ResetJointItemActionSpeed();
        // inOpenState becomes true only in OpenHandersFinish, so input is ignored while the crane
        // is opening.
        openCraneSequenceAction.BeginSequenceAction(OpenHandersFinish);

        disc.ClearAllTriggerCombos();
    }

    public void DealCraneParent( bool openFlag )
    {
        if (openFlag) //对 车进行一些初始化处理
        {
            GetComponent<RCCCarControllerV2>().canControl = false;
            GetComponent<RCCCarControllerV2>().speed = 0;
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            // The pose is captured once, so later opens reuse the first parent and local pose.
            if (targetParent == null)
            {
                targetParent = craneRootItem.parent;
                craneItemLocalPosition = craneRootItem.localPosition;
                craneItemLocalRotaiton = craneRootItem.localRotation.eulerAngles;
            }
            // Each open adds a fully frozen Rigidbody, and each close destroys it.
            craneRigid = craneRootItem.gameObject.AddComponent<Rigidbody>();
            craneRigid.constraints = RigidbodyConstraints.FreezeAll;
            //修改绑定
            craneRootItem.SetParent(null);

        }
        else
        {

            if (craneRigid != null)
            {
                Destroy(craneRigid);
            }
            craneRootItem.SetParent(targetParent);
            craneRootItem.localPosition = craneItemLocalPosition;
            craneRootItem.localRotation = Quaternion.Euler(craneItemLocalRotaiton);
        }
    }

    public void OpenHandersFinish()
    {
        inOpenState = true;
        disc.FreshDiscShadow();
        if (openHandersFinishAction != null)
        {
            // The field is cleared before the call, so a callback that starts another open keeps
            // the new callback it sets.
            var action = openHandersFinishAction;
            openHandersFinishAction = null;
            action();
        }
        else
        {
            openHandersFinishAction = null;
        }
    }

    public System.Action closeHandersFinishAction;
    public void CloseHanders()
    {
        CloseHanders(null);
    }

    /// <summary>
    /// Turns the crane off.
    /// </summary>
    public void CloseHanders(System.Action callback)
    {
        // inOpenState is cleared at once, which stops input. canControl stays true until
        // CloseHandersFinish, so the disc keeps following the arm while the crane closes.
        DealCraneParent(false);
        closeHandersFinishAction = callback;
        inOpenState = false;
        disc.FreshDiscShadow();
        ResetJointItemActionSpeed();
        closeCraneSequenceAction.BeginSequenceAction(CloseHandersFinish);
    }

    public void CloseHandersFinish()
    {
        canControl = false;
        // The car gets driving control back only after the close sequence ends.
        GetComponent<RCCCarControllerV2>().canControl = true;
        if (closeHandersFinishAction != null)
        {
            closeHandersFinishAction();
        }
    }

    public void UpdateControl()
    {
        // Repeats Update's guard, so a direct call does nothing while the crane is closed or a
        // sequence runs.
        if (canControl && inOpenState && (!inSequenceAtion))
        {
            craneRotationInput.x = CnInputManager.GetAxis(bodyRotationAxisName);
            craneRotationInput.x *= craneRotationInputScale.x;

            craneRotationInput.y = CnInputManager.GetAxis(armRotationAxisName);
            craneRotationInput.y *= craneRotationInputScale.y;

            handerStretchInput.x = CnInputManager.GetAxis(armStretchAxisName);
            handerStretchInput.x *= handerStretchInputScale.x;


            // With an empty axis name, the cord keeps its previous input.
            if (craneCordAxisName.Length > 0)
            {
                handerStretchInput.y = CnInputManager.GetAxis(craneCordAxisName);
                // The sign is flipped before scaling, so the cord axis works opposite to the other
                // axes.
                handerStretchInput.y = -handerStretchInput.y;
                handerStretchInput.y *= handerStretchInputScale.y;
            }

            if (Mathf.Abs(craneRotationInput.x) < controlInputMinOffset)
            {
                craneRotationInput.x = 0;
            }

            if (Mathf.Abs(craneRotationInput.y) < controlInputMinOffset)
            {
                craneRotationInput.y = 0;
            }
            // Keeps only the dominant axis of the pair when one clearly exceeds the other.
            ClampSingleInput(ref craneRotationInput);

            if (Mathf.Abs(handerStretchInput.x) < controlInputMinOffset)
            {
                handerStretchInput.x = 0;
            }

            if (Mathf.Abs(handerStretchInput.y) < controlInputMinOffset)
            {
                handerStretchInput.y = 0;
            }
            ClampSingleInput(ref handerStretchInput);

            // The disc's combos and then the carried cargo's combos may each reduce the inputs in
            // place.
            for (int a = 0; a < disc.triggerCombos.Length; a++)
            {
                disc.triggerCombos[a].ClampBodyRotationInput(ref craneRotationInput);
                disc.triggerCombos[a].ClampStretchInput(ref handerStretchInput);
            }

            if (disc.currentCargo != null)
            {
                disc.currentCargo.triggerCombos.ClampBodyRotationInput(ref craneRotationInput);
                disc.currentCargo.triggerCombos.ClampStretchInput(ref handerStretchInput);
            }

            //Update joint Items
            int direction = System.Math.Sign(craneRotationInput.x);
            body.actionSpeed = Mathf.Abs(craneRotationInput.x * craneRotationItemSpeed.x);
            // A target of float.MaxValue times the sign makes the item keep moving until the
            // direction changes.
            body.SetActionDirection(direction, float.MaxValue * direction);


            direction = System.Math.Sign(craneRotationInput.y);
            hander.actionSpeed = Mathf.Abs(craneRotationInput.y * craneRotationItemSpeed.y);

            // Lowering the arm while the cord is above its upper limit snaps the cord to that
            // limit and stops the arm. Raising the arm while the cord is below its lower limit
            // sets the cord to move to the lower limit and stops the arm for this frame.
            if (direction < 0)
            {
                if (discCrodLimit.y < discCrodItem.GetCurrentValue())
                {
                    discCrodItem.SetTargetValue(discCrodLimit.y, true);
                    direction = 0;
                }
            }
            else if (direction > 0)
            {
                if (discCrodLimit.x > discCrodItem.GetCurrentValue())
                {
                    discCrodItem.SetTargetValue(discCrodLimit.x);
                    direction = 0;
                }
            }

            hander.SetActionDirection(direction, float.MaxValue * direction);


            if (stretchHander != null)
            {
                direction = System.Math.Sign(handerStretchInput.x);
                stretchHander.actionSpeed = Mathf.Abs(handerStretchInput.x * handerStretchItemSpeed.x);
                stretchHander.SetActionDirection(direction, float.MaxValue * direction);
            }

            direction = System.Math.Sign(handerStretchInput.y);
            discCrodItem.actionSpeed = Mathf.Abs(handerStretchInput.y * handerStretchItemSpeed.y);
            // The cord obeys the same limits: positive input stops at the upper limit and negative
            // input stops at the lower limit.
            if (direction > 0)
            {

                if (discCrodLimit.y < discCrodItem.GetCurrentValue())
                {
                    discCrodItem.SetTargetValue(discCrodLimit.y, true);
                    direction = 0;
                }
            }
            else if (direction < 0)
            {
                if (discCrodLimit.x > discCrodItem.GetCurrentValue())
                {
                    discCrodItem.SetTargetValue(discCrodLimit.x);
                    direction = 0;
                }
            }

            discCrodItem.SetActionDirection(direction, float.MaxValue * direction);


        }

    }

    /// <summary>
    /// UpdateControl overwrites actionSpeed each frame with input-scaled values. This restores full
    /// speeds so the sequences run at their configured rates.
    /// </summary>
    public void ResetJointItemActionSpeed()
    {

        body.actionSpeed = craneRotationItemSpeed.x;
        hander.actionSpeed = craneRotationItemSpeed.y;
        if (stretchHander != null)
        {
            stretchHander.actionSpeed = handerStretchItemSpeed.x;
        }
        discCrodItem.actionSpeed = handerStretchItemSpeed.y;
    }

    public void ClampSingleInput(ref Vector2 sourceInput)
    {
        // With a ratio of 1.5, (0.9, 0.5) becomes (0.9, 0) because 0.9 > 0.75. The second check
        // then fails. (0.5, 0.5) keeps both values.
        if (Mathf.Abs(sourceInput.x) > Mathf.Abs(sourceInput.y) * controlSingleInputMultiValue)
        {
            sourceInput.y = 0;
        }

        if (Mathf.Abs(sourceInput.y) > Mathf.Abs(sourceInput.x) * controlSingleInputMultiValue)
        {
            sourceInput.x = 0;
        }
    }

}
