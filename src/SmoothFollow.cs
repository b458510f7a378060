/*
 * Implements a follow camera. SmoothFollowData holds one named preset, and SmoothFollow keeps a
 * list of them. GetCameraValue applies a preset as a private copy in nowFollowData. UpdateCamera
 * then rotates this object and moves it onto or toward the target, while a child AnchorPoint is
 * offset behind it; it runs from Update, LateUpdate or FixedUpdate according to updateType. Update
 * also measures the target's velocity for the pitch effect, and target swaps queued with
 * ChangeTargetAtNext take effect only at the next preset change.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using milaTor.Widget;
using Extensity.ColorKit;
/// <summary>
/// 跟随摄像机的数据结构
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
    public string name = "Camera";              //摄像机名字
    public CameraMotionType motionType;         //摄像机的方式：是否会向log镜头一样慢慢拍摄，还是跟随模式.
    public float distance = 10.0f;              //距离
    public float distanceDamping = 5.0f;        //距离缓动数值，缓动数值越大，越不会缓动.
    public Vector3 rotationVec3Damping = Vector3.one;//旋转缓动
    public float singleRotationDamping = 1;       //单独的旋转缓动，用于慢慢拍摄模式
    public bool usePositionDamping;               //位置缓动
    public Vector3 positionDamping = Vector3.zero; //位置缓动数值，缓动数值越大，越不会缓动.
    public float distanceScale = 1;             //摄像机距离倍数
    public Vector3 angleOffset = Vector3.zero;  //摄像机旋转偏移.
    public Vector3 positionOffset = Vector3.zero;//摄像机位置偏移.
    public bool isDetectWall = false;           //是否碰撞墙壁
    public LayerMask cullLayer;                 // Cull Layer to Detect
    public bool useJumpRoateEffect = false;     //在加速状态下会发生轻微的俯仰角变化.
    public float jumpRotateValue = 1;           //俯仰角
    public float jumpMaxAngle = 20;             //往上最大角度
    public float jumpMinAngle = -20;            //向下的最大角度
    public bool useShake = false;               //是否开启震动效果
    public bool useLineRotate = false;          //自动携带旋转
    public Vector3 rotateSpeed;                 //自动携带的速度
    public bool useLineMove = false;            //自动携带移动
    public Vector3 lineMoveSpeed;               //自动携带的速度
    public bool useRotate;                      //开启自转效果
    public int rotateDiatance = 60;             //自转的视野范围
    public int fieldOfView = 60;                //视野范围,即是摄像机的FOV.
    public bool useOtherTarget;                 //使用其他的目标跟随相机，比如说跟随飞机，武器的发射点等目标.
    public bool isFristCamera;                  //是否是第一人称摄像机、第一人称摄像机会限制引擎车体的倾斜属性.

    /// <summary>
    /// Copies every field, and the Vector3 fields are value types. Runtime changes to the copy's
    /// offsets therefore leave the source untouched.
    /// </summary>
    public SmoothFollowData Copy()
    {
        SmoothFollowData sfd = new SmoothFollowData()
        {
            name = name,
            motionType = motionType,
            distance = distance,
            distanceDamping = distanceDamping,
            rotationVec3Damping = rotationVec3Damping,
            singleRotationDamping = singleRotationDamping,
            usePositionDamping = usePositionDamping,
            positionDamping = positionDamping,
            distanceScale = distanceScale,
            angleOffset = angleOffset,
            positionOffset = positionOffset,
            isDetectWall = isDetectWall,
            cullLayer = cullLayer,
            useJumpRoateEffect = useJumpRoateEffect,
            jumpRotateValue = jumpRotateValue,
            jumpMaxAngle = jumpMaxAngle,
            jumpMinAngle = jumpMinAngle,
            useShake = useShake,
            useLineRotate = useLineRotate,
            rotateSpeed = rotateSpeed,
            useLineMove = useLineMove,
            lineMoveSpeed = lineMoveSpeed,            
            useRotate = useRotate,
            rotateDiatance = rotateDiatance,
            useOtherTarget = useOtherTarget,
            isFristCamera = isFristCamera,
            fieldOfView = fieldOfView,
        };
        return sfd;
    }
}

public class SmoothFollow : MonoBehaviour
{
    /// <summary>
    /// Handlers receive the target and the active data. Both events may be null and are checked
    /// before firing.
    /// </summary>
    public delegate void SmoothFollowEvent(Transform starget, SmoothFollowData nowsfdata);
    public SmoothFollowUpdateType updateType = SmoothFollowUpdateType.Update;
    public List<SmoothFollowData> cameraList = new List<SmoothFollowData>();
    public SmoothFollowEvent OnChangeTarget;
    public SmoothFollowEvent OnChangeCamera;

    public Vector3 crossWallOffset=Vector3.zero;            //穿越墙壁的偏移值.
    public Transform target;                                //追踪目标.
    public SmoothFollowData nowFollowData;                  //摄像机数据

    /// <summary>
    /// wantAngle and wantPosition carry the eased rotation and AnchorPoint offset from one update
    /// to the next.
    /// </summary>
    private Vector3 wantAngle = Vector3.zero;
    private Vector3 wantPosition = Vector3.zero;
    private bool fixPosition = true;
    /// <summary>
    /// Holds the target's position from the previous Update, not a speed.
    /// </summary>
    private Vector3 oldSpeed= Vector3.zero;                 //目标点的缓存数值，用于计算速度.
    /// <summary>
    /// World-space velocity in units per second, whose y feeds the jump pitch effect.
    /// </summary>
    public Vector3 targetSpeed= Vector3.zero;               //目标点的速度.

    private float jumpangleOffset = 0;                      //冲刺角度.
    /// <summary>
    /// Found by child name on the first UpdateCamera call.
    /// </summary>
    private Transform AnchorPoint;                          //摄像机的锚点，锚点在摄像机头一下.
    /// <summary>
    /// The preset waiting to be applied when the fade delay ends.
    /// </summary>
    private SmoothFollowData sfdsave;
    /// <summary>
    /// Consumed by the next GetCameraValue call.
    /// </summary>
    private Transform nextTarget;                           //通知下一个目标.
    private float oldDistance;                              //上一次的距离
    private float rayKeepTime;

    //Rotate
    [SerializeField]
    public Transform touchRotate;

    [SerializeField]
    public Transform nunRotate;

    [SerializeField]
    public Camera touchCamera;

    /// <summary>
    /// Blocks overlapping shakes until ShakeOver runs.
    /// </summary>
    private bool isShaking = false;

    public void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Applies the inspector preset without easing, so nowFollowData is replaced by a copy of
        // itself.
        if (nowFollowData != null)
        {
            GetCameraValue(nowFollowData, false);
        }
    }

    /// <summary>
    /// 返回该名字的摄像机.
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <returns></returns>
    public SmoothFollowData ReturnCamera(string getCameraName)
    {
        // Returns the first preset with a matching name, or null when none matches.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                return cameraList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 切换一个相机目标.
    /// </summary>
    /// <param name="newTarget"></param>
    public void ChangeTargetAtNext(Transform newTarget)
    {
        // Only stored here; the target changes at the next GetCameraValue.
        nextTarget = newTarget;
    }

    /// <summary>
    /// 立即切换摄像机的目标.
    /// </summary>
    /// <param name="newTarget"></param>
    public void ChangeTargetNow(Transform newTarget)
    {
        target = newTarget;
        if (OnChangeTarget != null)
        {
            OnChangeTarget(target, nowFollowData);
        }
    }

    /// <summary>
    /// 改变指定名字的摄像机
    /// </summary>
    /// <param name="getCameraName">摄像机名字</param>
    /// <param name="newData">赋值的那个数据</param>
    public void FreashCameraData(string getCameraName, SmoothFollowData newData)
    {
        // Replaces every entry with that name with the given object itself. It makes no copy and
        // does not touch nowFollowData.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                cameraList[i] = newData;
            }
        }
    }

    /// <summary>
    /// 切换会带一定淡入淡出过场的摄像机配置.
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <param name="ftime"></param>
    /// <param name="keeptime"></param>
    public void ChangeCameraByNameWithFade(string getCameraName, float ftime = 0.5f, float keeptime = 0)
    {
        // A missing name leaves sfdsave null, and FadeChange2 then only logs.
        sfdsave = ReturnCamera(getCameraName);
        FadeEffect.DoFade(ftime, gameObject, "FadeChange", keeptime);
        // Applies the saved preset after ftime seconds, without easing.
        Invoke("FadeChange2", ftime);
    }

    /// <summary>
    /// 覆盖已有摄像机数据
    /// </summary>
    /// <param name="cdata"></param>
    public void OverrideCamera(SmoothFollowData cdata)
    {
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == cdata.name)
            {
                // The list keeps its own copy. If that preset is active, nowFollowData becomes the
                // list entry itself, so offset changes made by UpdateCamera then also change the
                // stored entry.
                cameraList[i] = cdata.Copy();
                if (nowFollowData.name == cameraList[i].name)
                {
                    nowFollowData = cameraList[i];
                }
                return;
            }
        }
    }

    /// <summary>
    /// 切换相机特效的开始.
    /// </summary>
    private void FadeChange() { }

    /// <summary>
    /// 切换相机世纪北调用的延迟数据方法.
    /// </summary>
    private void FadeChange2()
    {
        GetCameraValue(sfdsave, false);
    }

    /// <summary>
    /// 通过名字的方式切换摄像机.
    /// </summary>
    /// <param name="getCameraName"></param>
    public void ChangeCameraByName(string getCameraName, bool smooth = true)
    {
        SmoothFollowData sfdd = ReturnCamera(getCameraName);
        GetCameraValue(sfdd, smooth);
    }

    /// <summary>
    /// 通过数据更改摄像机.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="smooth"></param>
    private void GetCameraValue(SmoothFollowData data, bool smooth = true)
    {
        if (data != null)
        {
            // Working on a copy lets useLineRotate and useLineMove change offsets without altering
            // the stored preset.
            nowFollowData = data.Copy();

            oldDistance = nowFollowData.distance;

            if (!smooth)//如果不使用缓动摄像机.
            {
                // Three snapping calls are needed because the first may only locate AnchorPoint
                // without positioning it. The later calls place the rig and the anchor directly at
                // their final pose.
                UpdateCamera(true);
                UpdateCamera(true);
                UpdateCamera(true);
                // Seeding the eased values from the snapped pose keeps the next smooth update from
                // swinging back.
                wantAngle = transform.eulerAngles;
                wantPosition = transform.FindChild("AnchorPoint").transform.localPosition;
            }

            // The queued target is swapped in after the snap, so a non-smooth switch snaps
            // relative to the previous target.
            if (nextTarget != null)//如果有替代物体..
            {
                target = nextTarget;
                nextTarget = null;
            }

            //自转支持
            nunRotate.gameObject.SetActive(!data.useRotate);
            touchRotate.gameObject.SetActive(data.useRotate);
            //旋转状态改变镜头，需要变大镜头
            if (data.useRotate)
            {
                touchCamera.fieldOfView = data.rotateDiatance;
            }

            Camera.main.fieldOfView = data.fieldOfView;

            if (target != null)
            {
                // Chassis lean on the target's RCCCarControllerV2 becomes 1 for first-person
                // presets and 4 otherwise. Targets without that component are left alone.
                if (data.isFristCamera)
                {
                    //如果该摄像机是FPS摄像机，那么目标的前轮和后轮要收到前倾和后仰的限制...
                    if (target.GetComponent<RCCCarControllerV2>() != null)
                    {
                        RCCCarControllerV2 srcc = target.GetComponent<RCCCarControllerV2>();
                        srcc.chassisHorizontalLean = 1;
                        srcc.chassisVerticalLean = 1;
                    }
                }
                else
                {
                    if (target.GetComponent<RCCCarControllerV2>() != null)
                    {
                        RCCCarControllerV2 srcc = target.GetComponent<RCCCarControllerV2>();
                        srcc.chassisHorizontalLean = 4;
                        srcc.chassisVerticalLean = 4;
                    }
                }
            }
            if (OnChangeCamera != null)
            {
                OnChangeCamera(target, nowFollowData);
            }
        }
        else
        {
            Debug.Log("没有这个名字的摄像头.");
        }
    }

    /// <summary>
    /// 相机震动的方法.
    /// </summary>
    /// <param name="duration">震动时间</param>
    /// <param name="strength">震动力度，0-1，小于1的值，或者大于1的数值.</param>
    /// <param name="vibrato">震动速度,震动频率,越高震动频率越快.</param>
    /// <param name="randmness">震动随机性，数值越大震动越无规律.</param>
    public void ShakeCamera(float duration, float strength = 1, int vibrato = 10, float randmness = 90, bool snapping = false)
    {
        //只有在备注记震动状态或者摄像机开启震动的条件下可以震动摄像机.
        if (!isShaking && nowFollowData.useShake)
        {
            // Shakes the camera under AnchorPoint, which UpdateCamera must already have found.
            AnchorPoint.GetComponentInChildren<Camera>().transform.DOShakePosition(duration, strength, vibrato, randmness,snapping).OnComplete(ShakeOver);
            isShaking = true;
            Debug.Log("Shake");
        }
    }

    void ShakeOver()
    {
        // Puts the camera back at the anchor's origin after the tween.
        AnchorPoint.GetComponentInChildren<Camera>().transform.localPosition = Vector3.zero;
        isShaking = false;
    }

    /// <summary>
    /// 更新镜头的方法.
    /// </summary>
    public void UpdateCamera(bool ignoreTimedeltaTime=false)
    {
        if (!target)
            return;

        // In Free mode, each axis eases toward the target's angle plus offset at that axis's
        // damping rate. An axis with damping 0 eases toward the offset alone: damping.y 0 and
        // offset.y 30 settle the yaw at 30 whatever the target's heading.
        if (nowFollowData.motionType == CameraMotionType.Free)
        {
            //x
            if (nowFollowData.rotationVec3Damping.x != 0)
            {
                wantAngle.x = Mathf.LerpAngle(wantAngle.x, target.eulerAngles.x + nowFollowData.angleOffset.x, nowFollowData.rotationVec3Damping.x * Time.deltaTime);
            }
            else
            {
                wantAngle.x = Mathf.LerpAngle(wantAngle.x, nowFollowData.angleOffset.x, 3 * Time.deltaTime);
            }
            //y
            if (nowFollowData.rotationVec3Damping.y != 0)
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y, target.eulerAngles.y + nowFollowData.angleOffset.y, nowFollowData.rotationVec3Damping.y * Time.deltaTime);
            }
            else
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y, nowFollowData.angleOffset.y, 3 * Time.deltaTime);
            }
            //z
            if (nowFollowData.rotationVec3Damping.z != 0)
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z, target.eulerAngles.z + nowFollowData.angleOffset.z, nowFollowData.rotationVec3Damping.z * Time.deltaTime);
            }
            else
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z, nowFollowData.angleOffset.z, 3 * Time.deltaTime);
            }
        }

        if (nowFollowData.useJumpRoateEffect)
        {
            // The pitch offset comes from vertical speed and is clamped, so jumpRotateValue 1 and
            // a climb of 30 units/s clamp to jumpMaxAngle 20. When the effect is off, the pitch
            // eases back to 0.
            jumpangleOffset = Mathf.Lerp(jumpangleOffset, Mathf.Clamp(nowFollowData.jumpRotateValue * targetSpeed.y, nowFollowData.jumpMinAngle, nowFollowData.jumpMaxAngle), 5 * Time.deltaTime);
        }
        else
        {
            jumpangleOffset = Mathf.Lerp(jumpangleOffset,0, 5 * Time.deltaTime);
        }

        if (nowFollowData.motionType == CameraMotionType.AxleSingleLerpMode)
        {
            // This mode eases the whole rotation at one rate toward the target's rotation composed
            // with angleOffset.
            wantAngle = Quaternion.Lerp(Quaternion.Euler(wantAngle), Quaternion.Euler(target.eulerAngles) * Quaternion.Euler(nowFollowData.angleOffset), nowFollowData.singleRotationDamping * Time.deltaTime).eulerAngles;
        }

        // Eases the anchor offset toward (0, 0, -distance) + positionOffset, so distance 10 and
        // offset (0, 2, 0) give (0, 2, -10). If damping × deltaTime is 1 or more, Vector3.Lerp
        // snaps in one step.
        wantPosition = Vector3.Lerp(wantPosition, new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset, nowFollowData.distanceDamping * Time.deltaTime);

        if (AnchorPoint)
        {
            // Snapping writes the final offset directly instead of the eased one.
            if ( ignoreTimedeltaTime)
            {
                AnchorPoint.localPosition = new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset ;
            }
            else
            {
                AnchorPoint.localPosition =  wantPosition;
            }
        }
        else
        {
            // On the first call the anchor is only looked up; it is positioned from the next call
            // on.
            AnchorPoint = transform.FindChild("AnchorPoint").transform;
        }    

        //如果自动旋转...
        if (nowFollowData.useLineRotate && !ignoreTimedeltaTime)
        {
            nowFollowData.angleOffset.x += nowFollowData.rotateSpeed.x * Time.deltaTime;
            nowFollowData.angleOffset.y += nowFollowData.rotateSpeed.y * Time.deltaTime;
            nowFollowData.angleOffset.z += nowFollowData.rotateSpeed.z * Time.deltaTime;
        }
        if (nowFollowData.useLineMove && !ignoreTimedeltaTime)
        {
            nowFollowData.positionOffset.x += nowFollowData.lineMoveSpeed.x * Time.deltaTime;
            nowFollowData.positionOffset.y += nowFollowData.lineMoveSpeed.y * Time.deltaTime;
            nowFollowData.positionOffset.z += nowFollowData.lineMoveSpeed.z * Time.deltaTime;
        }

        // A snap puts the rig on the target and resets the eased values to match. Otherwise the
        // eased angle plus the jump pitch is applied, and FixPosition handles position.
        if (ignoreTimedeltaTime)
        {
            wantAngle = target.eulerAngles + nowFollowData.angleOffset;
            wantPosition = new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset;
            transform.rotation = Quaternion.Euler(target.eulerAngles + nowFollowData.angleOffset);
            transform.position = target.position;
        }
        else 
        {
            transform.rotation = Quaternion.Euler(wantAngle + new Vector3(jumpangleOffset, 0, 0));
            FixPosition(target.position);
        }
        //如果视觉角度没有改变.
        if (nowFollowData.isFristCamera)
        {
            if (Camera.main.fieldOfView != nowFollowData.fieldOfView)
            {
                Camera.main.fieldOfView = nowFollowData.fieldOfView;
            }
        }
    }

    /// <summary>
    /// 直接修复摄像机位置.
    /// </summary>
    /// <param name="position"></param>
    void FixPosition(Vector3 position)
    {
        // Position damping works in the target's local space: each axis of the rig's offset from
        // the target is pulled toward 0, and a damping of 0 zeroes that axis at once. For example,
        // local x 2 with damping.x 5 and deltaTime 0.02 gives a Lerp factor of 0.1, so x becomes
        // 1.8.
        if (nowFollowData.usePositionDamping)
        {
            Vector3 localPosition = target.InverseTransformPoint(transform.position);
            if (nowFollowData.positionDamping.x == 0)
            {
                localPosition.x = 0;
            }
            else
            {
                localPosition.x = Mathf.Lerp(localPosition.x, 0, nowFollowData.positionDamping.x * Time.deltaTime);
            }
            if (nowFollowData.positionDamping.y == 0)
            {
                localPosition.y = 0;
            }
            else
            {
                localPosition.y = Mathf.Lerp(localPosition.y, 0, nowFollowData.positionDamping.y * Time.deltaTime);
            }
            if (nowFollowData.positionDamping.z == 0)
            {
                localPosition.z = 0;
            }
            else
            {
                localPosition.z = Mathf.Lerp(localPosition.z, 0, nowFollowData.positionDamping.z * Time.deltaTime);
            }
            transform.position = target.TransformPoint(localPosition);
        }
        else
        {
            // Without damping, the rig sits exactly on the target.
            transform.position = position;
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // UpdateCamera runs from whichever of Update, LateUpdate and FixedUpdate matches
        // updateType.
        if (updateType == SmoothFollowUpdateType.LateUpdate)
        {
            UpdateCamera();
        }

        //如果开启了摄像机的自转属性.
        if (nowFollowData.useRotate)
        {
            // The touch-rotate rig is looked up when unassigned and, once found, follows the
            // target every frame. Its camera's field of view is kept at rotateDiatance.
            if (touchRotate == null)
            {
                touchRotate = transform.FindChild("TouchRotate");
            }
            else if (target)
            {
                // Skipped with no target, as Update also checks for one.
                touchRotate.transform.position = target.transform.position;
            }
            //如果视觉角度没有改变.
            if (touchCamera.fieldOfView != nowFollowData.rotateDiatance)
            {
                touchCamera.fieldOfView = nowFollowData.rotateDiatance;
            }
        }
    }
    void Update()
    {
        if (!target)
            return;

        if (updateType == SmoothFollowUpdateType.Update)
        {
            UpdateCamera();
        }
        //记录速度；
        if (Time.deltaTime != 0)
        {
            // Skipping a zero deltaTime avoids dividing by zero while paused. The speed is
            // measured after UpdateCamera, so an Update-driven camera uses the previous frame's
            // value.
            targetSpeed = (target.position - oldSpeed) / Time.deltaTime;
        }
        oldSpeed = target.position;
    }

    void FixedUpdate()
    {
        // There is no target check here because UpdateCamera does its own, and inside FixedUpdate
        // Unity's Time.deltaTime returns the fixed step.
        if (updateType == SmoothFollowUpdateType.FixedUpdate)
        {
            UpdateCamera();
        }
    }
}
