/*
 * Runs the instruments, lights, wipers, indicators and sounds of a player-driven vehicle on top of
 * an RCCCarControllerV2 physics controller. Start creates the control UI from contrlUIPrefab,
 * wires its buttons to the handlers here, creates two audio sources and then turns control off;
 * ChangeToCanControl later switches the controller, UI, minimap marker and camera together. Update
 * runs every frame and copies controller state into both the screen UI and the cab models: gear
 * letter, brake light, engine button, gauge needles and steering wheel. It also passes the lamp
 * states on to a connected trailer. Indicator blinking is a repeating invoke of BackFreash, which
 * StartBackFreash cancels and restarts, and the two share backFlashType.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using CnControls;
using DarkTonic.MasterAudio;
using milaTor.Widget;

public class CarMachineCtrl : VehicleMachineCtrl
{
    [Header("外部设备:")]
    [SerializeField] public bool autoDetectInput;
    [SerializeField] public GameObject leftBackLight;
    [SerializeField] public GameObject rightBackLight;
    [SerializeField] public GameObject backRunLight;
    [SerializeField] public GameObject breakLight;
    [SerializeField] public Transform swperRight;
    [SerializeField] public Transform swperLeft;
    [SerializeField] public GameObject nearLight;
    [SerializeField] public GameObject farLight;
    [Header("内部设备:")]
    [SerializeField] public Image leftFlashUiLight;
    [SerializeField] public Image rightFlashUiLight;
    [SerializeField] public Image nearUiLight;
    [SerializeField] public Image farUiLight;
    [SerializeField] public Image noLightUi;
    [SerializeField] public Text dirText;
    [SerializeField] public Text speedText;
    [SerializeField] public Transform steeringWheel;
    [SerializeField] public Transform insideSpeedArrow;
    [SerializeField] public Transform insideRpmArrow;
    [SerializeField] public Transform insideWaterArrow;

    [SerializeField] public CarInsideRadio radioui;
    [Header("声音:")]
    [SerializeField] public AudioClip flashSoundClip;
    [SerializeField] public AudioClip breakSoundClip;

    /// <summary>
    /// Active indicator mode, as BackFreash reads it: 0 none, 1 left, 2 right, 3 both.
    /// </summary>
    private int backFlashType;
    /// <summary>
    /// Blink phase, flipped on each BackFreash tick. StartBackFreash resets it to false, so the
    /// next tick turns the lamps on.
    /// </summary>
    private bool backLightIsOn;
    private bool swperOn;
    /// <summary>
    /// Headlight mode, cycled by OnCarLight: 0 off, 1 near beam, 2 far beam.
    /// </summary>
    private int carLightState;

    public TruckUi ui;
    /// <summary>
    /// Arms the brake squeal. Update sets it once the local forward speed goes above 2 and clears
    /// it when the squeal plays below 1, so there is at most one squeal per stop.
    /// </summary>
    private bool canBreak = false;
    private AudioSource flashAudio;
    private AudioSource breakAudio;

    /// <summary>
    /// Current z angle of the steering wheel model, eased toward the input target in Update.
    /// </summary>
    private float nowWheelAngle;
    private RCCCarControllerV2 rCCCarControllerV2;

    CarControlUI ctrlui;

    public GameObject drivePerson;

    /// <summary>
    /// Makes sure the repeating reverse beep is scheduled only once per reverse period and
    /// cancelled only once when the vehicle leaves reverse.
    /// </summary>
    private bool isBackPlaying=false;

    private PartyBus PartyBus;

    public bool isTruck;

    void Start()
    {
        // Lamps start off, and the UI icons below match carLightState 0: near and far icons
        // transparent, the no-light icon opaque.
        leftBackLight.SetActive(false);
        rightBackLight.SetActive(false);
        backRunLight.SetActive(false);
        breakLight.SetActive(false);

        nearUiLight.color = new Color(1, 1, 1, 0);
        farUiLight.color = new Color(1, 1, 1, 0);
        noLightUi.color = new Color(1, 1, 1, 1);


        // ui must exist before Init and ChangeToCanControl run below, because ChangeToCanControl
        // and Update both dereference it.
        ui = GameObject.Instantiate(contrlUIPrefab).GetComponent<TruckUi>();
        ui.twoFlashButton.GetComponent<Button>().onClick.AddListener(TwoFlash);
        ui.leftFlashButton.GetComponent<Button>().onClick.AddListener(LeftFlash);
        ui.rightFlashButton.GetComponent<Button>().onClick.AddListener(RightFlash);
        ui.wiperButton.GetComponent<Button>().onClick.AddListener(OnSwper);
        ui.carLightButton.GetComponent<Button>().onClick.AddListener(OnCarLight);
        ui.trumpetButton.onClick.AddListener(OnTrumpet);
        ui.engineButton.GetComponent<Button>().onClick.AddListener(OnEngineStart);
        ui.audioButton.GetComponent<Button>().onClick.AddListener(OnNextAudio);
        ui.cameraButton.onClick.AddListener(CameraNextChange);
        ctrlui = ui.GetComponent<CarControlUI>();

        flashAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "flashSound", 20f, 100f, 0f, flashSoundClip, true, true, false);
        // Starts silent. Update raises the volume to 1 only while an indicator is active, game
        // time is running and the mixer is not muted.
        flashAudio.volume = 0;
        breakAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "breakSound", 20f, 100f, 1f, breakSoundClip, false, false, false);

        rCCCarControllerV2 = GetComponent<RCCCarControllerV2>();

        Init();
        // The vehicle starts out uncontrollable, with its UI hidden and velocity zeroed, until
        // something calls ChangeToCanControl(true).
        ChangeToCanControl(false);

        // Update dereferences PartyBus every frame to look for a connected trailer.
        PartyBus = GetComponent<PartyBus>();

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
    /// 车是否可控制
    /// </summary>
    /// <param name="can"></param>
    public override void ChangeToCanControl(bool can)
    {
        base.ChangeToCanControl(can);
        GetComponent<RCCCarControllerV2>().canControl=can;
        ui.gameObject.SetActive(can);
        if (GetComponent<MiniMapPoint>() != null)
        {
            GetComponent<MiniMapPoint>().enabled = can;
        }
        if (!can)
        {
            // Zeroing both the rigidbody velocity and the controller's speed makes the vehicle
            // stand still as soon as control is taken away.
            Rigid.velocity = new Vector3(0, 0, 0);
            GetComponent<RCCCarControllerV2>().speed = 0f;
        }
        else
        {
            // Regaining control always resets the view to the first entry of cameraList, whatever
            // nowCameraIndex holds.
            followCamera.target = this.transform;
            followCamera.ChangeCameraByName(cameraList[0],true);
        }
    }

    /// <summary>
    /// 切换视角
    /// </summary>
    public override void CameraNextChange()
    {
        
        // Camera switching is ignored while the player does not control this vehicle.
        if(!GetComponent<RCCCarControllerV2>().canControl)
        {
            return;

        }
        // The index wraps around: with three cameras it goes 1, 2, then back to 0.
        nowCameraIndex++;
        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }
        
        // The chosen index is saved under "NowCamera" in PlayerPrefs.
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);

        // The "FristCamera" view hides the bus info panel and the driver model. Every other view
        // shows them again.
        if (cameraList[nowCameraIndex] == "FristCamera")
        {
             UITween.HideTween("UIBusInfo", true);

            if(drivePerson!=null)
            {
                drivePerson.SetActive(false);
            }
           
        }
        else
        {
            UITween.ShowTween("UIBusInfo", true);
            if (drivePerson != null)
            {
                if (!drivePerson.activeSelf)
                {
                    drivePerson.SetActive(true);
                }
            }
        }
        // Only a switch away from "FristCamera" uses the 0.5 second fade; all others cut straight
        // away. The check looks only at the entry just before in the array, so a wrap to index 0
        // always takes the plain switch.
        if (nowCameraIndex > 0)
        {
            if (cameraList[nowCameraIndex - 1] == "FristCamera")
            {

                followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 0.5f, 0f);
            }
            else
            {
                followCamera.ChangeCameraByName(cameraList[nowCameraIndex], true);

            }
        }
        else
        {
            followCamera.ChangeCameraByName(cameraList[nowCameraIndex], true);

        }
    }

    /// <summary>
    /// 是否可以控制自己
    /// </summary>
    /// <returns></returns>
    public override bool CanControl()
    {
        return GetComponent<RCCCarControllerV2>().canControl;
    }

    void OnNextAudio()
    {
        // An empty name from PlayNextMuisc means the music is off. The button goes back to normal,
        // the title is hidden and the radio stops. Otherwise the title is shown in upper case.
        string a = CarParkGameRule.single.PlayNextMuisc();
        if (a == string.Empty)
        {
            ui.audioButton.ChangeToNormal();
            ui.audioMusicText.gameObject.SetActive(false);
            radioui.StopPlay();
        }
        else
        {
            ui.audioButton.ChangeToSelect();
            ui.audioMusicText.gameObject.SetActive(true);
            ui.audioMusicText.text = a.ToUpper();
            radioui.StartPlay();
        }
    }

    void OnDisable()
    {
    }


    void Update()
    {

        // The indicators are restarted only when the detected mode differs from the current one,
        // because StartBackFreash with the same type would switch them off.
        if (autoDetectInput)
        {
            int changeType = DetectBackFlashType();
            if (changeType != backFlashType)
            {
                StartBackFreash(changeType);
            }
        }

        // The reverse lamp and the "D"/"R" gear letter on both the screen and the cab display
        // follow InBackRuning each frame.
        if (!InBackRuning())
        {
            backRunLight.SetActive(false);
            ui.dirText.text = "D";
            dirText.text = "D";
        }
        else
        {
            backRunLight.SetActive(true);
            ui.dirText.text = "R";
            dirText.text = "R";
        }

        // The brake light needs the Jump axis at exactly 1, while the squeal below triggers at any
        // value above 0.5.
        if (CnControls.CnInputManager.GetAxis("Jump") == 1)
        {
            breakLight.SetActive(true);
        }
        else
        {
            breakLight.SetActive(false);
        }

        if (rCCCarControllerV2.engineRunning)
        {
            ui.engineButton.ChangeToSelect();
        }
        else
        {
            ui.engineButton.ChangeToNormal();
        }


        // The looping flash sound is muted rather than stopped while the game is paused or the
        // mixer volume is zero.
        if (backFlashType != 0)
        {
            if (TimeManager.scale != 0 && PersistentAudioSettings.MixerVolume != 0)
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
            flashAudio.volume = 0;
        }
        if (CnControls.CnInputManager.GetAxis("Jump") > 0.5f)
        {
            if (PersistentAudioSettings.MixerVolume != 0 && !breakAudio.isPlaying)
            {

                // The squeal plays only near standstill, when the local forward speed is below 1
                // in either direction, and only if canBreak was armed by driving faster than 2.
                if (Mathf.Abs(transform.InverseTransformDirection(Rigid.velocity).z) < 1f && canBreak)
                {
                    canBreak = false;
                    breakAudio.Play();
                }
            }
        }
       
        if(Mathf.Abs(transform.InverseTransformDirection(Rigid.velocity).z)>2f)
        {
            canBreak = true;
        }
        // The water needle turns toward 0 below speed 10 and toward -40 degrees above it. It moves
        // at most Time.deltaTime degrees per frame, which is one degree per second.
        if (rCCCarControllerV2.speed < 10)
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, -40f), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, -40f), Time.deltaTime);
        }
        // Example: at speed 20 the display reads 30, the screen needle sits at 30 × -1.375 =
        // -41.25° and the cab needle at about -35.36°. At 3000 rpm the rpm needles show -60° on
        // screen and -83.25° in the cab.
        ui.rpmArrow.localEulerAngles = new Vector3(0, 0, rCCCarControllerV2.engineRPM * -0.02f);
        ui.speedArrow.localEulerAngles = new Vector3(0, 0, rCCCarControllerV2.speed * 1.5f * -1.375f);

        insideRpmArrow.localEulerAngles = new Vector3(0, 0, rCCCarControllerV2.engineRPM * -0.02775f);
        insideSpeedArrow.localEulerAngles = new Vector3(0, 0, rCCCarControllerV2.speed * 1.5f * -1.17857f);
        // The int cast truncates, so speed 19.9 gives 29.85 and is shown as 29.
        ui.speedText.text = (int)(rCCCarControllerV2.speed * 1.5f) + "KM/H";
        speedText.text = (int)(rCCCarControllerV2.speed * 1.5f) + "km/h";


        // Full Horizontal input aims the wheel at ±540°, and it turns at 300° per second, so a
        // full lock from centre takes 1.8 seconds.
        nowWheelAngle = Mathf.MoveTowards(nowWheelAngle, (CnInputManager.GetAxis("Horizontal") * 540),300*Time.deltaTime);
        steeringWheel.localEulerAngles = new Vector3(steeringWheel.localEulerAngles.x, steeringWheel.localEulerAngles.y, nowWheelAngle);

        // A connected trailer gets the same indicator, reverse and brake lamp states as this
        // vehicle every frame.
        if (PartyBus.nowConnetBody != null)
        {
            Trailer trail = PartyBus.nowConnetBody.GetComponent<Trailer>();
            trail.SetLeftBackLight(leftBackLight.activeSelf);
            trail.SetRightBackLight(rightBackLight.activeSelf);
            trail.SetBackRunLight(backRunLight.activeSelf);
            trail.SetBreakLight(breakLight.activeSelf);
        }
        if (isTruck)
        {
            // Trucks only: the reverse beep starts 0.1 s after entering reverse and repeats every
            // second until reverse ends.
            if (InBackRuning())
            {
                if (!isBackPlaying)
                {
                    isBackPlaying = true;
                    InvokeRepeating("PlayBackSound", 0.1f, 1f);
                    Debug.Log("PlayBackSound");
                }
               
            }
            else
            {
                if (isBackPlaying)
                {
                    isBackPlaying = false;
                    CancelInvoke("PlayBackSound");
                    Debug.Log("StopPlayBackSound");
                }
                

            }
        }

        CheckSpeedLine();
    }

        private void PlayBackSound()
        {
        MasterAudio.PlaySound3DAtVector3("CarBackSound", transform.position, 1f, null, 0f, null);
    }

    void OnEngineStart()
    {
        // Update shows the new engine state on the engine button in the next frame.
        GetComponent<RCCCarControllerV2>().KillOrStartEngine();
    }

    void OnTrumpet()
    {
        MasterAudio.PlaySound("TruckSiren", 1, null, 0f, null, false, false);
    }

    void OnCarLight()
    {
        // The state cycles 0 → 1 → 2 → 0, and exactly one of the three light icons is opaque or
        // green in each state.
        carLightState++;
        if (carLightState > 2)
        {
            carLightState = 0;
        }
        ui.carLightButton.ChangeTo(carLightState);
        if(carLightState==0)
        {
            nearLight.SetActive(false);
            farLight.SetActive(false);
            nearUiLight.color = new Color(1, 1, 1, 0);
            farUiLight.color = new Color(1, 1, 1, 0);
            noLightUi.color = new Color(1, 1, 1, 1);
        }
        if (carLightState == 1)
        {
            nearLight.SetActive(true);
            farLight.SetActive(false);
            nearUiLight.color = Color.green;
            farUiLight.color = new Color(1, 1, 1, 0);
            noLightUi.color = new Color(1, 1, 1, 0);
        }
        if (carLightState == 2)
        {
            nearLight.SetActive(false);
            farLight.SetActive(true);
            nearUiLight.color = new Color(1, 1, 1, 0);
            noLightUi.color = new Color(1, 1, 1, 0);
            farUiLight.color = Color.green;
        }

    }

    void OnSwper()
    {
        // Turning the wipers off kills the endless tweens first and then sweeps both blades back
        // to 0 in 0.5 s.
        if(swperOn)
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

            // The blades swing in mirror image between their current angle and ±84° with a linear
            // ease, and loop until killed.
            swperRight.DOLocalRotate(new Vector3(0, 0, -84), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            swperLeft.DOLocalRotate(new Vector3(0, 0, +84), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);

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
    /// Every call first clears both lamps, the icons, the three buttons and the pending blink.
    /// Pressing the active type again just leaves everything off. For example, LeftFlash twice
    /// gives type 1 and then 0, while LeftFlash followed by RightFlash switches straight to 2.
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
        rightFlashUiLight.color = Color.white;
        leftFlashUiLight.color = Color.white;
        if(type==backFlashType)
        {
            backFlashType = 0;
        }
        else
        {
            // The flash sound restarts from its beginning for the new mode, except under
            // autoDetectInput.
            flashAudio.Stop();
            if (autoDetectInput == false)
            {
                flashAudio.Play();
            }
            backFlashType = type;

            // The first tick comes after 0.01 s, which lights the lamps almost at once. Later
            // ticks come every 0.5 s, giving a one-second on/off cycle.
            InvokeRepeating("BackFreash", 0.01f, 0.5f);
        }

    }
    void BackFreash()
    {
        // With type 3 both lamps blink in the same phase. Only the button of the active type
        // lights up, and only during the on phase.
        if(backLightIsOn)
        {
            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(false);
                leftFlashUiLight.color = Color.white;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(false);
                rightFlashUiLight.color = Color.white;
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
                leftFlashUiLight.color = Color.green;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(true);
                rightFlashUiLight.color = Color.green;
            }
            if(backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToSelect();
            }
            if(backFlashType == 2)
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

    void OnCollisionEnter(Collision collision)
    {
        if (collision.contacts.Length < 1 || collision.relativeVelocity.magnitude < 5f) return;
    }

}
