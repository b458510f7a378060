/*
 * Moves its transform along a CurvySpline at a constant speed. StartMove runs from Start,
 * OnEnable, ReStart or StartWithDelay: it resets the parameter to InitialF, waits for the spline
 * to initialize, places the object and sets isMoving. Then the callback chosen by UpdateIn
 * advances the parameter each frame, applies the sampled position and tangent, and raises
 * overEvents near the clamped end. A sampling error or a NaN position stops movement and schedules
 * a restart 0.1 seconds later.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Utils;
using DarkTonic.MasterAudio;
using DG.Tweening;


/// <summary>
/// A simple script that makes a GameObject follow a CurvySpline
/// </summary>
public class ItemFollowSpline : MonoBehaviour
{
	[SerializeField]
	private Transform _mTransform;
	public CurvySpline Spline;

	public CurvyClamping Clamping = CurvyClamping.Clamp;

	[Range(0, 1)]
	public float InitialF = 0f;

	public float Speed;
	public bool Forward = true;
	public bool followSplineRotation = true;

    public CurvyUpdateMethod UpdateIn = CurvyUpdateMethod.Update;
    public UnityEvent overEvents = new UnityEvent();

    /// <summary>
    /// Spline parameter, 0 at the start and 1 at the end, which MoveFast advances in place.
    /// </summary>
    private float mTF;

    public bool isMoving;

    public Vector3 targetPos;
    public Vector3 targetTan;
    public Vector3 targetUp;

    Transform mTransform
    {
        get
        {
            if (_mTransform == null)
            {
                _mTransform = this.transform;
            }
            return _mTransform;
        }
    }

    public float TF
    {
        set { mTF = value; }
        get { return mTF; }
    }
    public int Dir
    {
        set
        {
            // Any non-negative value means forward: 0 or 5 set Forward true, and -1 sets it false.
            bool f = (value >= 0);
            if (f != Forward)
                Forward = f;
        }
        get { return Forward ? 1 : -1; }
    }

    public void Start()
    {
        StartCoroutine(StartMove());
    }

    public void OnEnable()
    {
        ReStart();
    }

    [ContextMenu("Test")]
    public void ReStart()
    {
        StartCoroutine(StartMove());
    }

    public void StartWithDelay(float delay)
    {
        DOVirtual.DelayedCall(delay, ()=> {
            StartCoroutine(StartMove());
        });
    }

    public void MoveOver()
    {
        if (overEvents != null)
            overEvents.Invoke();
        isMoving = false;
    }

    IEnumerator StartMove()
    {
		mTF = InitialF;
        

        // Direction comes only from Forward, so a negative Speed is made positive instead of
        // reversing travel.
        Speed = Mathf.Abs(Speed);
        
        if (Spline)
        {
            // Sampling waits until the spline reports IsInitialized, yielding one frame at a time.
            while(!Spline.IsInitialized)
            {
                yield return null;
            }
            InitPosAndRot();
        }
        Spline.enabled = false;
            
        isMoving = true;
    }

    void Update()
    {
        if (UpdateIn == CurvyUpdateMethod.Update)
            doUpdate();
    }

    void LateUpdate()
    {
        if (UpdateIn == CurvyUpdateMethod.LateUpdate)
            doUpdate();
    }

    void FixedUpdate()
    {
        if (UpdateIn == CurvyUpdateMethod.FixedUpdate)
            doUpdate();
    }

    
    private void doUpdate()
    {
        if (!isMoving)
            return;

        if(!Spline || Spline.ControlPointCount == 0)
            return;

        if(Application.isPlaying)
        {
            int dir = Dir;

            bool bErr = false;
            try
            {
                // The step is a distance, Speed times the unscaled frame time, so movement ignores
                // Time.timeScale. The clamping mode may hand dir back changed, and it is stored
                // into Forward below.
                Spline.MoveFast(ref mTF, ref dir, Speed * Time.unscaledDeltaTime, Clamping);

                getInterpolatedSourcePosition(Spline, mTF, out targetPos, out targetTan, out targetUp);
            }
            catch
            {
                bErr = true;
            }

            // On failure the spline is re-enabled and ReStart runs after 0.1 seconds. This puts
            // the object back at InitialF instead of resuming where it stopped.
            if (bErr || !FreshItem())
            {
                isMoving = false;
                Spline.enabled = true;
                DOVirtual.DelayedCall(0.1f, () => {
                    ReStart();
                });
                return;
            }

            Dir = dir;
           
            // With Clamp the path counts as finished at TF 0.99 (or 0.01 when moving backward),
            // so overEvents fires a little before the exact end.
            if (Clamping == CurvyClamping.Clamp && (Forward ? mTF >= 0.99f : mTF <= 1f - 0.99f))
            {
                MoveOver();
            }
        }
        else
        {
            InitPosAndRot();
        }
    }

    private void getInterpolatedSourcePosition(CurvySpline spline, float tf, out Vector3 position, out Vector3 tangent, out Vector3 up)
    {
        position = CurvySplineAdapter.WorldPosition(spline, tf);
        tangent = CurvySplineAdapter.TfToForward(spline, tf);
        up = CurvySplineAdapter.TfToUpward(spline, tf);
    }
   
    public void InitPosAndRot()
    {
        if (!Spline)
            return ;

        // Targets are resampled only when the object is away from the InitialF point; otherwise
        // the last sampled targets are reapplied.
        if (CurvySplineAdapter.WorldPosition(Spline,InitialF) != mTransform.position)
            getInterpolatedSourcePosition(Spline, InitialF, out targetPos, out targetTan, out targetUp);

        FreshItem();
    }

    private bool FreshItem()
    {
        // A NaN coordinate marks a bad sample. Returning false leaves the transform unchanged and
        // makes doUpdate restart the movement.
        if (float.IsNaN(targetPos.x) || float.IsNaN(targetPos.y) || float.IsNaN(targetPos.z))
        {
            return false;
        }

        mTransform.position = targetPos;
        // A zero tangent is skipped because LookRotation has no direction to face. The spline's up
        // vector sets the roll.
        if (followSplineRotation && targetTan != Vector3.zero)
            mTransform.rotation = Quaternion.LookRotation(targetTan, targetUp);

        return true;
    }
}
