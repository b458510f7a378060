/*
 * Drives the crane truck's cab controls and dashboard on top of VehicleMachineCtrl and
 * RCCCarControllerV2. Start creates the control UI and wires its buttons to the light, wiper,
 * horn, engine, music, camera and mode-switch handlers. It also builds the flasher and brake audio
 * sources, then leaves the truck uncontrolled until ChangeToCanControl(true) is called. Update
 * runs each frame to copy input and car state onto the lights, gauges and buttons, and to enable
 * or disable the mode-switch button. Switching between driving and the crane is a handshake:
 * OnChangeControl asks CraneControl to change and blocks further requests until CraneControl calls
 * ChangeControlOver back.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using milaTor.Widget;
using ExtensityMethodLibrary;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CraneTruckMachineCtrl : VehicleMachineCtrl
{
    [Header("外部设备:")]
    public bool autoDetectInput;
    public GameObject leftBackLight;
    public GameObject rightBackLight;
    public GameObject backRunLight;
    public GameObject breakLight;
    public Transform swperRight;
    public Transform swperLeft;
    public GameObject nearLight;
    public GameObject farLight;

    [Header("声音:")]
    public AudioClip flashSoundClip;
    public AudioClip breakSoundClip;


    /// <summary>
    /// Active flasher mode: 0 off, 1 left, 2 right, 3 both, set through LeftFlash, RightFlash and
    /// TwoFlash and read by BackFreash.
    /// </summary>
    private int backFlashType = 0;
    /// <summary>
    /// Current blink phase in BackFreash; reset to false on every mode change so a new mode starts
    /// with the lights coming on.
    /// </summary>
    private bool backLightIsOn = false;

    private bool swperOn = false;
    /// <summary>
    /// Headlight mode cycled by OnCarLight: 0 off, 1 near beam, 2 far beam.
    /// </summary>
    private int carLightState = 0;

    public CraneUI ui;


    /// <summary>
    /// Arms the brake sound; set once local forward speed exceeds 2 and cleared when the sound
    /// plays, so it sounds at most once per stop.
    /// </summary>
    private bool canBreak = false;

    private AudioSource flashAudio;
    private AudioSource breakAudio;

    /// <summary>
    /// Eased steering value that Update moves toward the horizontal axis times 540.
    /// </summary>
    private float nowWheelAngle = 0;

    private RCCCarControllerV2 rCCCarControllerV2;
    private Rigidbody rigidBody;
    private CarControlUI ctrlui;
    public CraneControl craneControl;

    /// <summary>
    /// One-shot callback run at the end of ChangeControlOver and then cleared, so each assignment
    /// fires once.
    /// </summary>
    public Action OutChangeControlOver;
    /// <summary>
    /// False while a mode switch is in flight; OnChangeControl ignores requests until
    /// ChangeControlOver sets it back.
    /// </summary>
    public bool canChange = true;
    /// <summary>
    /// Flips after every finished mode switch; it is true after the first switch, when the crane
    /// controls are shown and the camera follows the disc.
    /// </summary>
    public bool canRun = false;

    void Start()
    {
        // The UI must exist first because ChangeToCanControl, called below, hides it through
        // ui.gameObject.
        ui = Instantiate(contrlUIPrefab).GetComponent<CraneUI>();

        ui.twoFlashButton.GetComponent<Button>().onClick.AddListener(TwoFlash);
        ui.leftFlashButton.GetComponent<Button>().onClick.AddListener(LeftFlash);
        ui.rightFlashButton.GetComponent<Button>().onClick.AddListener(RightFlash);
        ui.wiperButton.GetComponent<Button>().onClick.AddListener(OnSwper);
        ui.carLightButton.GetComponent<Button>().onClick.AddListener(OnCarLight);
        ui.trumpetButton.onClick.AddListener(OnTrumpet);
        ui.engineButton.GetComponent<Button>().onClick.AddListener(OnEngineStart);
        ui.audioButton.GetComponent<Button>().onClick.AddListener(OnNextAudio);
        ui.cameraButton.onClick.AddListener(CameraNextChange);
        ui.changeControlbutton.button.onClick.AddListener(OnChangeControl);

        ctrlui = ui.GetComponent<CarControlUI>();

        flashAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "flashSound", 20f, 100f, 0, flashSoundClip, true, true, false);
        // Starts silent; Update raises the volume only while a flasher mode is active.
        flashAudio.volume = 0;
        breakAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "breakSound", 20f, 100f, 1f, breakSoundClip, false, false, false);
        rCCCarControllerV2 = GetComponent<RCCCarControllerV2>();
        rigidBody = GetComponent<Rigidbody>();

        Init();
        // The truck starts uncontrolled: UI hidden, minimap point disabled and velocity zeroed
        // until a caller enables it.
        ChangeToCanControl(false);
        if (craneControl == null)
        {
            craneControl = GetComponent<CraneControl>();
        }

        // Registers this object with NotificationCenter under the name OnChangeControl, so a mode
        // switch can be requested without the button.
        NotificationCenter.DefaultCenter.AddObserver(this, "OnChangeControl");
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
    /// Turns player control on or off as a unit: the RCC canControl flag, the UI and the minimap
    /// point all follow can. Disabling also zeroes rigidbody velocity and RCC speed so the truck
    /// stops dead. Enabling puts the follow camera on the truck with the first entry of cameraList.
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
    /// Fades to the CarBack2 camera and targets the disc of this object's CraneControl;
    /// ChangeControlOver calls it when entering crane mode.
    /// </summary>
    public void ChangeToDiskCamera()
    {
        followCamera.ChangeCameraByNameWithFade("CarBack2", 1, 0);
        followCamera.target = GetComponent<CraneControl>().disc.transform;
    }

    /// <summary>
    /// Fades back to the camera chosen by nowCameraIndex and targets the truck itself.
    /// </summary>
    public void ChangeToNomalCamera()
    {
        followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 1, 0);
        followCamera.target = transform;
    }
    /// <summary>
    /// Cycles to the next camera, wrapping to 0, and saves the index under NowCamera; does nothing
    /// while control is off. The 0.5 fade is used only when leaving an entry named FristCamera,
    /// never on the wrap to index 0: with [A, FristCamera, B], going from 1 to 2 fades and going
    /// from 2 to 0 cuts.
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

        // The UIBusInfo panel is hidden while FristCamera is active and shown for every other
        // camera.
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

        // Cameras whose follow data sets useOtherTarget track the crane disc; all others track the
        // truck.
        if (followCamera.nowFollowData.useOtherTarget)
        {
            followCamera.target = GetComponent<CraneControl>().disc.transform;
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

            // In auto mode the flasher follows DetectBackFlashType, and StartBackFreash is called
            // only when the detected mode differs, so the blink timer is not restarted every
            // frame.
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
            // The brake light needs the Jump axis at exactly 1, while the brake sound below fires
            // above 0.5; the activeSelf checks skip redundant SetActive calls.
            if (!breakLight.activeSelf)
            {
                breakLight.SetActive(true);
            }
        }
        else
        {
            if (breakLight.activeSelf)
            {
                breakLight.SetActive(false);
            }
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
            // Flasher audio is muted whenever time is stopped or the mixer is silent, even while a
            // mode is active.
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


        // The brake sound plays when braking brings local forward speed under 1, with sound
        // enabled and canBreak armed. It re-arms only after speed passes 2. Example: braking from
        // 5 down to 0.8 plays it and clears canBreak, and braking again at 0.5 stays silent.
        if (CnControls.CnInputManager.GetAxis("Jump") > 0.5f)
        {

            if (PersistentAudioSettings.MixerVolume != 0f)
            {
                if (useBreakSound)
                {
                    if (!breakAudio.isPlaying)
                    {
                        if (Mathf.Abs(transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z) < 1)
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
        }
        if (Mathf.Abs(transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z) > 2)
        {
            canBreak = true;
        }


        if (GetComponent<RCCCarControllerV2>().speed < 10)
        {
            // With Time.deltaTime as the step, the arrow turns 1 degree per second, so swinging
            // from 0 to -40 takes about 40 seconds at speed 10 or above.
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
        }

        // Gauges map linearly: 3000 rpm turns the rpm arrow -60 degrees, and speed 40 reads 60KM/H
        // and turns the speed arrow -82.5 degrees.
        ui.rpmArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().engineRPM * -0.02f);
        ui.speedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * 1.5f * -1.375f);

        ui.speedText.text = (int)(GetComponent<RCCCarControllerV2>().speed * 1.5f) + "KM/H";

        // Moves at most 300 per second toward a target between -540 and 540; going from 0 to full
        // right takes 1.8 seconds.
        nowWheelAngle = Mathf.MoveTowards(nowWheelAngle, CnControls.CnInputManager.GetAxis("Horizontal") * 540, 300 * Time.deltaTime);

        // Only while a CarParkGameRule exists and is running, the mode-switch button is disabled
        // while time is stopped or while CraneControl reports a crane operation in progress.
        if (CarParkGameRule.single != null)
        {
            if (CarParkGameRule.single.gameState == CarParkGameRule.GameState.running)
            {
                if (TimeManager.scale != 0)
                {
                    ToggleChangeControlButton(!craneControl.IsCraneInProsess());
                }
                else
                {
                    ToggleChangeControlButton(false);
                }
            }
        }
    }

    /// <summary>
    /// Calls ChangeToDisable only when the button's active state must change. The parameter hides
    /// the canChange field, which this method leaves untouched.
    /// </summary>
    public void ToggleChangeControlButton(bool canChange = true)
    {
        if (canChange)
        {
            if (!ui.changeControlbutton.gameObject.activeSelf)
            {
                ui.changeControlbutton.ChangeToDisable(false);
            }
        }
        else
        {
            if (ui.changeControlbutton.gameObject.activeSelf)
            {
                ui.changeControlbutton.ChangeToDisable(true);
            }
        }
    }
    /// <summary>
    /// An empty track name shows the button unselected and hides the label; any other name is shown
    /// in upper case.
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

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0, with at most one of nearLight and farLight on.
    /// </summary>
    private void OnCarLight()
    {
        carLightState++;

        if (carLightState > 2)
        {
            carLightState = 0;
        }
        ui.carLightButton.ChangeTo(carLightState);

        if (carLightState == 0)
        {
            nearLight.SetActive(false);
            farLight.SetActive(false);
        }
        if (carLightState == 1)
        {
            nearLight.SetActive(true);
            farLight.SetActive(false);
        }
        if (carLightState == 2)
        {
            nearLight.SetActive(false);
            farLight.SetActive(true);
        }
    }
    /// <summary>
    /// Turning the wipers on starts endless linear yoyo swings to -84 and 84 degrees over 0.5
    /// seconds. Turning them off kills those looping tweens first, so the looping swings do not
    /// override the 0.5-second return to 0.
    /// </summary>
    private void OnSwper()
    {
        if (swperOn)
        {
            swperOn = false;
            ui.wiperButton.ChangeToNormal();

            swperRight.DOKill();
            swperLeft.DOKill();

            swperRight.DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
            swperLeft.DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
        }
        else
        {
            swperOn = true;
            ui.wiperButton.ChangeToSelect();

            swperRight.DOLocalRotate(new Vector3(0, 0, -84), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            swperLeft.DOLocalRotate(new Vector3(0, 0, 84), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        }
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
    /// Works as a toggle. It always clears both lights, the three buttons and the blink timer. It
    /// then turns flashing off if type equals the current mode, or else starts the new mode.
    /// BackFreash first runs after 0.01 seconds and then every 0.5, giving half a second on and
    /// half a second off. Flash audio is restarted here only when input is not auto-detected.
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
    /// Each call flips backLightIsOn and changes only the lights and button of the active mode;
    /// mode 3 drives both lights and the two-flash button.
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
    /// Starts a mode switch by passing !canRun and ChangeControlOver, as the completion callback,
    /// to CraneControl. The button shows state 1 on the way into crane mode and 0 on the way out,
    /// and canChange blocks repeats until the callback runs.
    /// </summary>
    public void OnChangeControl()
    {
        if (!canChange)
        {
            return;
        }
        canChange = false;

        craneControl.ChangeControl(!canRun, ChangeControlOver);
        if (canRun)
        {
            ui.changeControlbutton.ChangeTo(0);
        }
        else
        {
            ui.changeControlbutton.ChangeTo(1);
        }
    }

    /// <summary>
    /// Uses canRun from before the flip. From false it moves the camera to the disc and shows the
    /// crane controls. From true it restores the normal camera and the driving controls. It then
    /// flips canRun and accepts new requests.
    /// </summary>
    public void ChangeControlOver()
    {
        if (!canRun)
        {
            ChangeToDiskCamera();
        }
        else
        {
            ChangeToNomalCamera();
        }

        ui.craneControlRoot.SetActive(!canRun);
        ui.runControlRoot.SetActive(canRun);

        canRun = !canRun;
        canChange = true;

        if (OutChangeControlOver != null)
        {
            OutChangeControlOver();
            OutChangeControlOver = null;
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
