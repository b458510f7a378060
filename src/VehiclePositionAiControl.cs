/*
 * Steers an RCCCarControllerV2 car toward a target Transform by writing the controller's gas,
 * brake and steer inputs each frame. BeginMoveTargetPosition sets the target and an
 * AiPointCondition, enables the component and gives the AI control. Update measures the target,
 * chooses forward or reverse, clamps the steering, brakes or eases off near the target, and calls
 * EndMoveAction once the car is close and slow enough. EndMoveAction zeroes the inputs, removes
 * control, disables the component and runs the finish callback.
 */
using UnityEngine;


//### 值结构体
[System.Serializable]
public class AiPointCondition
{
    /// <summary>
    /// Allows reversing toward a target lying more than backwardMinAngleOffset degrees off the
    /// car's forward axis.
    /// </summary>
    public bool backwardEnable ;
    public bool brakeEnable = true;
    /// <summary>
    /// Degrees off the car's forward axis beyond which the target counts as behind; 90 means
    /// anything past the car's side.
    /// </summary>
    public float backwardMinAngleOffset = 90;
    public float maxMotorInput = 1;
    public float brakeDistacne = 1;
    public float stopMaxSpeed = 1;
    public float actionMinSpeed = 1;
    public float speedDownDistacne = 1;
    public float stopMaxDistance = 1;

    /// <summary>
    /// Joins the values with " -&gt; " in a fixed order that starts with brakeEnable.
    /// </summary>
    public string ToString()
    {
        string tempS = string.Empty;
        tempS += " -> " + brakeEnable;
        tempS += " -> " + backwardEnable; 
        tempS += " -> " + maxMotorInput; 
        tempS += " -> " + brakeDistacne; 
        tempS += " -> " + stopMaxSpeed; 
        tempS += " -> " + actionMinSpeed;
        tempS += " -> " + speedDownDistacne;
        tempS += " -> " + stopMaxDistance;
        return tempS;
    }
}

public class VehiclePositionAiControl : MonoBehaviour
{

    //#######################################################################################
    //### VehiclePositionAiControl.cs
    //### 车辆位置 AI
    //#######################################################################################

    #region 脚本控制参数
    public RCCCarControllerV2 carTarget;
    public Transform anchorPosition;

    //### 值
    public AiPointCondition pointCondition;


    //## 当前AI 赋值
    public float carSteerInput;
    public float carMotoInput;
    public float carCurrentSpeed;
    public float brakeState;
    public float carMinTurnDiameter;
    public float carWheelbase;
    public float radiuSteerAngle;
    public float radiuSteerAngleSin;

    #endregion

    #region Action 参数
    public bool ignoreHeighDistance = true;
    public float steerInputMoveSpeed = 0.5f;
    public System.Action moveActionFinishCallBack;


    public float currentDistance;
    public float preDistance;

    //## 当前目标位置
    public Transform targetPosition;
    public Vector3 currentDistanceVector;
    public Vector3 currentDistanceInverseVector;


    public float currentInitCaculateSteerAngle;
    public float currentCaculateSteerAngle;



    public float currentWantedSteerAngle;
    public float currentSteerInput;
    #endregion

     
     
    public bool inTestMode ;
    public bool inActionState;

    public Transform testPosition;

    #region 生命周期
    public void Init()
    {
        // Turns Update off until BeginMoveTargetPosition enables the component again.
        enabled = false;
    }
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        // These fields copy controller state for viewing in the inspector; the steering below
        // reads the controller directly.
        carSteerInput = carTarget.steerInput;
        carMotoInput = carTarget.gasInput;
        carCurrentSpeed = carTarget.Rigidbody.velocity.magnitude;
        brakeState = carTarget.brakeInput;
        carMinTurnDiameter = carTarget.minTurnRadiu * 2;

        radiuSteerAngle =carTarget.steerAngle;
        radiuSteerAngleSin = Mathf.Sin(carTarget.steerAngle);
        carWheelbase = carTarget.wheelbase;

        //### 测试用
        if (inTestMode)
        {
            // In test mode the target is forced to testPosition, and if no move is active, one is
            // started with the current pointCondition.
            if (inActionState)
            {
                targetPosition = testPosition;
            }
            else
            {
                BeginMoveTargetPosition(testPosition, pointCondition, null);
            }
        }


        //## 当目标为空 return
        if (targetPosition == null)
        {
            return;
        }

        // Distance is measured from anchorPosition, while the angle below uses the car's own
        // transform.
        currentDistanceVector = targetPosition.position - anchorPosition.position;
        Debug.DrawLine(targetPosition.position, anchorPosition.position);
        if (ignoreHeighDistance)
        {
            // With height ignored, a target 3 m ahead and 1 m up counts as 3 m away.
            currentDistanceVector.y = 0;
        }
        currentDistance = currentDistanceVector.magnitude;
        currentDistanceInverseVector = carTarget.transform.InverseTransformPoint(targetPosition.position);
        // Angle of the target from the car's forward axis, positive to the right: local (1, 0, 1)
        // gives 45 degrees and a point straight behind gives 180.
        currentInitCaculateSteerAngle = Mathf.Atan2(currentDistanceInverseVector.x, currentDistanceInverseVector.z) * Mathf.Rad2Deg;
        currentCaculateSteerAngle = currentInitCaculateSteerAngle;
        // Past the threshold the target counts as behind; otherwise the car drives forward at
        // maxMotorInput.
        if (currentCaculateSteerAngle > pointCondition.backwardMinAngleOffset || currentCaculateSteerAngle < -pointCondition.backwardMinAngleOffset)
        {
            if (pointCondition.backwardEnable )
            {
                if (currentDistance > pointCondition.stopMaxDistance)
                {
                    // Reversing mirrors the angle across the car's side axis. With a 90-degree
                    // threshold, 135 becomes 45 and -150 becomes -30, and the gas turns negative.
                    if (currentCaculateSteerAngle > pointCondition.backwardMinAngleOffset)
                    {
                        currentCaculateSteerAngle = 180 - currentCaculateSteerAngle;
                    }
                    else if (currentCaculateSteerAngle < -pointCondition.backwardMinAngleOffset)
                    {
                        currentCaculateSteerAngle = -180 - currentCaculateSteerAngle;
                    }

                    carTarget.gasInput = -pointCondition.maxMotorInput;

                }
                else
                {
                    // Within stopMaxDistance the car drives forward toward a target behind it,
                    // keeping the unmirrored angle.
                    carTarget.gasInput = pointCondition.maxMotorInput;
                }
            }
            else
            {
                carTarget.gasInput = pointCondition.maxMotorInput;
            }
        }
        else
        {
            carTarget.gasInput = pointCondition.maxMotorInput;
        }

        // The angle is clamped to the controller's steerAngle and scaled to -1..1; for example,
        // with steerAngle 30, a wanted 45 gives input 1 and a wanted -12 gives -0.4.
        currentWantedSteerAngle = Mathf.Clamp(currentCaculateSteerAngle, -carTarget.steerAngle, carTarget.steerAngle);
        currentSteerInput = currentWantedSteerAngle / carTarget.steerAngle;

        // Inside speedDownDistacne the car slows and may stop; beyond it the brake is released.
        if (currentDistance < pointCondition.speedDownDistacne )
        {
            // Braking applies only within brakeDistacne. Between brakeDistacne and
            // speedDownDistacne, brakeInput keeps whatever value it had last frame.
            if (currentDistance <= pointCondition.brakeDistacne)
            {
                if (pointCondition.brakeEnable)
                {
                    if (carTarget.Rigidbody.velocity.magnitude > pointCondition.actionMinSpeed)
                    {
                        carTarget.brakeInput = 1;
                    }
                    else
                    {
                        carTarget.brakeInput = 0;
                    }
                }
                else
                {
                    carTarget.brakeInput = 0;
                }
            }
            


            //### 速度较快时降低油门
            if ((carTarget.forwardSpeed > pointCondition.actionMinSpeed && currentDistanceInverseVector.z > 0)
                       || (carTarget.forwardSpeed < -pointCondition.actionMinSpeed && currentDistanceInverseVector.z < 0)
                           )
            {
                // Gas drops to 0.1 when the car already moves toward the target faster than
                // actionMinSpeed, forward at a target ahead or backward at one behind; in the
                // reverse case this replaces the negative gas set above.
                carTarget.gasInput = 0.1f;
            }


            // The move ends only when the car is both within stopMaxDistance and slower than
            // stopMaxSpeed; returning skips the steering step so the zeroed steer input stays.
            if (currentDistance <= pointCondition.stopMaxDistance)
            {
                if (carTarget.Rigidbody.velocity.magnitude < pointCondition.stopMaxSpeed)
                {
                    EndMoveAction();
                    return;
                }
            }

        }
        else
        {
            carTarget.brakeInput = 0 ;
        }
        
            //### 转角
        SetCarTargetSteering(currentSteerInput, steerInputMoveSpeed * Time.deltaTime);
         

    }

    /// <summary>
    /// 平滑设置车辆转向输入
    /// </summary>
    /// <param name="targetSteeringInput"> -1 - 1</param>
    /// <param name="maxDelta"></param>
    void SetCarTargetSteering(float targetSteeringInput, float maxDelta)
    {
        // The input moves at most maxDelta per call; with steerInputMoveSpeed 0.5, swinging from
        // full left to full right (2 units) takes 4 s.
        carTarget.steerInput = Mathf.MoveTowards(carTarget.steerInput, targetSteeringInput, maxDelta);
    }

    #endregion

    #region 公有 

    /// <summary>
    /// Clears gas and brake and hands control to the AI. The condition is kept by reference, so
    /// later edits to it affect the running move. Calling this again replaces any pending callback
    /// without running it.
    /// </summary>
    public void BeginMoveTargetPosition(Transform targetPositionTrasnform,AiPointCondition targetPointCondition,System.Action callBack)
    {
        inActionState = true;
        enabled = true;
        targetPosition = targetPositionTrasnform;
        pointCondition = targetPointCondition;
        moveActionFinishCallBack = callBack;


        carTarget.AIController = true;
        carTarget.brakeInput = 0;
        carTarget.canControl = true;
        carTarget.gasInput = 0;
    }

    
    public void EndMoveAction()
    {

        //### 关闭脚本
        enabled = false;

        //### 对应特性
        carTarget.steerInput = 0;
        carTarget.brakeInput = 0;
        carTarget.canControl = false;
        carTarget.gasInput = 0;
        inActionState = false;


        // 记录状态
        carSteerInput = carTarget.steerInput;
        carMotoInput = carTarget.gasInput ;
        brakeState = carTarget.brakeInput;
        // With brakeEnable set, the car is stopped dead by zeroing its rigidbody velocity.
        if (pointCondition.brakeEnable )
        {
            carTarget.Rigidbody.velocity = Vector3.zero;
        }

        // The callback is copied and cleared before it runs, so a callback that starts a new move,
        // as the path controller's does, keeps its newly set callback.
        System.Action tempA = moveActionFinishCallBack;
        moveActionFinishCallBack = null;
        if (tempA != null)
        {
            tempA();
        }
    }

    #endregion



}
