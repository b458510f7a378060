/*
 * Drives the forklift's cab controls and dashboard on top of VehicleMachineCtrl and
 * RCCCarControllerV2. Start creates the ForkliftUI and sizes it to the ForkliftControl lift items.
 * It also wires the flasher, horn, engine, music and camera buttons and creates the flasher and
 * brake audio. The forklift then stays uncontrolled until ChangeToCanControl(true) is called. Each
 * frame, Update copies input and car state onto the lights, gauges, buttons and steering wheel.
 * The flashers blink on a repeating timer that StartBackFreash starts.
 */
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

public class ForkliftMachineCtrl : VehicleMachineCtrl
{

    [Header("内部设备:")]
    public Transform steeringWheel;

    [Header("外部设备:")]
    public bool autoDetectInput;
    public GameObject leftBackLight;
    public GameObject rightBackLight;
    public GameObject backRunLight;
    public GameObject breakLight;

    [Header("声音:")]
    public AudioClip flashSoundClip;
    public AudioClip breakSoundClip;

    /// <summary>
    /// Flasher mode: 0 off, 1 left, 2 right, 3 both.
    /// </summary>
    private int backFlashType = 0;
    /// <summary>
    /// Blink phase flipped by BackFreash; reset to false on every mode change.
    /// </summary>
    private bool backLightIsOn = false;

    private bool swperOn = false;
    private int carLightState = 0;


    /// <summary>
    /// Arms the brake sound once local forward speed exceeds 2; cleared when the sound plays.
    /// </summary>
    private bool canBreak = false;

    private AudioSource flashAudio;
    private AudioSource breakAudio;

    /// <summary>
    /// Steering wheel angle that Update eases toward the input and writes to steeringWheel.
    /// </summary>
    private float nowWheelAngle = 0;

    private RCCCarControllerV2 rCCCarControllerV2;
    private Rigidbody rigidBody;
    private CarControlUI ctrlui;
    public ForkliftControl forkliftControl;

    public ForkliftUI ui;
    private bool canRun = false;

    void Start()
    {

        ui = Instantiate(contrlUIPrefab).GetComponent<ForkliftUI>();

        // ForkliftControl must be found before SetControlCount, which reads its liftItems count.
        if (forkliftControl == null)
        {
            forkliftControl = GetComponent<ForkliftControl>();
        }
        ui.SetControlCount(forkliftControl.liftItems.Count);
        ui.twoFlashButton.GetComponent<Button>().onClick.AddListener(TwoFlash);
        ui.leftFlashButton.GetComponent<Button>().onClick.AddListener(LeftFlash);
        ui.rightFlashButton.GetComponent<Button>().onClick.AddListener(RightFlash);
        ui.trumpetButton.onClick.AddListener(OnTrumpet);
        ui.engineButton.GetComponent<Button>().onClick.AddListener(OnEngineStart);
        ui.audioButton.GetComponent<Button>().onClick.AddListener(OnNextAudio);
        ui.cameraButton.onClick.AddListener(CameraNextChange);

        ctrlui = ui.GetComponent<CarControlUI>();

        flashAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "flashSound", 20f, 100f, 0, flashSoundClip, true, true, false);
        flashAudio.volume = 0;
        breakAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "breakSound", 20f, 100f, 1f, breakSoundClip, false, false, false);
        rCCCarControllerV2 = GetComponent<RCCCarControllerV2>();
        rigidBody = GetComponent<Rigidbody>();

        Init();
        // Starts uncontrolled: UI hidden, minimap point off and velocity zeroed.
        ChangeToCanControl(false);

    }

    /// <summary>
    /// Hides and destroys the separately instantiated UI, which is not a child of this object.
    /// </summary>
    private void OnDestroy()
    {
        if (ui != null)
        {
            ui.gameObject.SetActive(false);
            Destroy(ui.gameObject);
        }
    }

    public override void Init()
    {
        base.Init();

    }

    [ContextMenu("Change")]
    public void Change()
    {
        ChangeToCanControl(false);
    }

    /// <summary>
    /// Turns player control on or off as a unit. Turning it off zeroes rigidbody velocity and RCC
    /// speed. Turning it on puts the follow camera on the forklift with the first entry of
    /// cameraList.
    /// </summary>
    public override void ChangeToCanControl(bool can)
    {
        base.ChangeToCanControl(can);
        GetComponent<RCCCarControllerV2>().canControl = can;
        ui.gameObject.SetActive(can);

        if (GetComponent<MiniMapPoint>() != null)
        {
            GetComponent<MiniMapPoint>().enabled = can;
        }

        if (!can)
        {
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            GetComponent<RCCCarControllerV2>().speed = 0;
        }
        else
        {

            followCamera.target = transform;
            followCamera.ChangeCameraByName(cameraList[0]);
        }

    }

    /// <summary>
    /// Cycles cameras with wraparound and saves the index under NowCamera. The 0.5 fade is used
    /// only when leaving FristCamera, not on the wrap to 0. Cameras with useOtherTarget follow the
    /// lift's moving item instead of the forklift.
    /// </summary>
    public override void CameraNextChange()
    {
        if (!GetComponent<RCCCarControllerV2>().canControl)
        {
            return;
        }

        nowCameraIndex++;

        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);

        if (cameraList[nowCameraIndex] == "FristCamera")
        {
            UITween.HideTween("UIBusInfo");
        }
        else
        {
            UITween.ShowTween("UIBusInfo");
        }

        if (nowCameraIndex > 0)
        {
            if (cameraList[nowCameraIndex - 1] == "FristCamera")
            {
                followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 0.5f, 0);
            }
            else
            {
                followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
            }
        }
        else
        {
            followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
        }

        if (followCamera.nowFollowData.useOtherTarget)
        {
            followCamera.target = forkliftControl.liftMoveItem.transform;
        }
        else
        {
            if (followCamera.target != transform)
            {
                followCamera.target = transform;
            }
        }
    }

    public override bool CanControl()
    {
        return GetComponent<RCCCarControllerV2>().canControl;
    }

    void Update()
    {
        if (autoDetectInput)
        {

            // Auto mode restarts flashing only when the detected mode changes.
            int nowType = DetectBackFlashType();

            if (nowType != backFlashType)
            {
                StartBackFreash(nowType);
            }

        }

        //后方高位
        if (InBackRuning())
        {
            backRunLight.SetActive(true);
            ui.dirText.text = "R";
        }
        else
        {
            backRunLight.SetActive(false);
            ui.dirText.text = "D";
        }

        //空格刹车
        if (CnControls.CnInputManager.GetAxis("Jump") == 1)
        {
            // The brake light turns on only at a Jump axis of exactly 1; the brake sound below
            // uses 0.5.
            breakLight.SetActive(true);

        }
        else
        {
            breakLight.SetActive(false);
        }
        if (GetComponent<RCCCarControllerV2>().engineRunning)
        {
            ui.engineButton.ChangeToSelect();
        }
        else
        {
            ui.engineButton.ChangeToNormal();
        }

        if (backFlashType != 0)
        {
            // Flasher sound is muted while time is stopped or the mixer is silent.
            if (TimeManager.scale != 0f && PersistentAudioSettings.MixerVolume != 0f)
            {
                flashAudio.volume = 1;
            }
            else
            {
                flashAudio.volume = 0;
            }
        }
        else
        {
            flashAudio.volume = 0f;
        }


        // The brake sound plays once as local forward speed drops under 1, then waits until speed
        // passes 2 to re-arm.
        if (CnControls.CnInputManager.GetAxis("Jump") > 0.5f)
        {
            if (PersistentAudioSettings.MixerVolume != 0f)
            {
                if (useBreakSound && !breakAudio.isPlaying)
                {
                    if (Mathf.Abs(transform.InverseTransformDirection(Rigid.velocity).z) < 1)
                    {
                        if (canBreak)
                        {
                            canBreak = false;
                            breakAudio.Play();
                        }
                    }
                }
            }
        }
        if (Mathf.Abs(transform.InverseTransformDirection(Rigid.velocity).z) > 2)
        {
            canBreak = true;
        }


        if (GetComponent<RCCCarControllerV2>().speed < 10)
        {
            // A step of Time.deltaTime turns the arrow 1 degree per second toward 0 or -40.
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
        }

        // Example: 2000 rpm gives -40 degrees; speed 20 reads 30KM/H and turns the speed arrow
        // -41.25 degrees.
        ui.rpmArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().engineRPM * -0.02f);
        ui.speedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * 1.5f * -1.375f);

        ui.speedText.text = (int)(GetComponent<RCCCarControllerV2>().speed * 1.5f) + "KM/H";

        // The wheel target is the horizontal axis times 50, approached at 150 per second, so full
        // right goes from 0 to 50 in a third of a second. Only the z angle is replaced.
        nowWheelAngle = Mathf.MoveTowards(nowWheelAngle, CnControls.CnInputManager.GetAxis("Horizontal") * 50, 150 * Time.deltaTime);
        steeringWheel.localEulerAngles = new Vector3(steeringWheel.localEulerAngles.x, steeringWheel.localEulerAngles.y, nowWheelAngle);
    }

    /// <summary>
    /// An empty track name hides the label and shows the button unselected; otherwise the
    /// upper-cased name is shown.
    /// </summary>
    private void OnNextAudio()
    {
        string nowMusic = CarParkGameRule.single.PlayNextMuisc();

        if (nowMusic == string.Empty)
        {
            ui.audioButton.ChangeToNormal();
            ui.audioMusicText.gameObject.SetActive(false);
        }
        else
        {
            ui.audioButton.ChangeToSelect();
            ui.audioMusicText.gameObject.SetActive(true);
            ui.audioMusicText.text = nowMusic.ToUpper();
        }
    }
    private void OnEngineStart()
    {
        GetComponent<RCCCarControllerV2>().KillOrStartEngine();
    }

    private void OnTrumpet()
    {
        MasterAudio.PlaySound("TruckSiren");
    }

    public void LeftFlash()
    {
        StartBackFreash(1);
    }
    public void RightFlash()
    {
        StartBackFreash(2);
    }
    public void TwoFlash()
    {
        StartBackFreash(3);
    }

    /// <summary>
    /// Toggles a flasher mode: clears the lights, buttons and timer, then turns flashing off if the
    /// same mode is chosen again, or starts the new one. Lights come on after 0.01 seconds and flip
    /// every 0.5. Flash audio restarts here only without auto-detected input.
    /// </summary>
    public void StartBackFreash(int type)
    {
        leftBackLight.SetActive(false);
        rightBackLight.SetActive(false);
        backLightIsOn = false;
        CancelInvoke("BackFreash");


        ui.leftFlashButton.ChangeToNormal();
        ui.rightFlashButton.ChangeToNormal();
        ui.twoFlashButton.ChangeToNormal();

        if (type == backFlashType)
        {
            backFlashType = 0;
        }
        else
        {
            flashAudio.Stop();
            if (!autoDetectInput)
            {
                flashAudio.Play();
            }

            backFlashType = type;
            InvokeRepeating("BackFreash", 0.01f, 0.5f);
        }

    }

    /// <summary>
    /// Flips the blink phase and touches only the lights and button of the active mode; mode 3
    /// drives both lights.
    /// </summary>
    void BackFreash()
    {
        if (backLightIsOn)
        {
            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(false);
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(false);
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToNormal();
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToNormal();
            }
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToNormal();
            }

            backLightIsOn = false;
        }
        else
        {

            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(true);
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(true);
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToSelect();
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToSelect();
            }
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToSelect();
            }

            backLightIsOn = true;
        }
    }

    /// <summary>
    /// Returns early for collisions without contacts or with relative speed under 5.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.contacts.Length < 1)
        {
            return;
        }

        if (collision.relativeVelocity.magnitude < 5)
        {
            return;
        }
    }
}
