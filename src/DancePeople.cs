/*
 * Moves a character along a chain of waypoint transforms. WalkToTarget sets the path and the start
 * point. Each frame, Update turns the character toward the current waypoint, steps it forward, and
 * eases its height toward the ground found by SetGroundPosition. Within 0.5 units of a waypoint,
 * measured horizontally, it moves on to the next one. A walker with isGetOn set switches to an
 * uphill animation for the last point and is deactivated after it; any other walker settles
 * standing on the final point and sets isOver.
 */
using UnityEngine;
using DG.Tweening;
public class DancePeople : MonoBehaviour
{
    public Transform[] walkPoints;
    public int nowPoint;
    public bool walkToTarget;
    public string name = string.Empty;
    public float walkUpSpeed = 0.5f;
    public float detectAdvanceTime = 0.5f;
    public int groundDetectOffset = 1;
    public bool isGetOn = true;
    public float walkForwardSpeed = 1;
    public float tranlateSpeed = 1;
    public LayerMask groundLayer;
    public Vector3 newTargetPosition;
    public Vector3 forwardTargetPoisiton;
    public Vector3 currentDistanceVector;
    public bool isOver;
    public float walkTime;
    public string[] helloAudio;
    public string[] byeAudio;

    /// <summary>
    /// Copies the GameObject's name into this class's own name field, which hides the inherited
    /// Object.name.
    /// </summary>
    [ContextMenu("FreshName")]
    public void FreshName()
    {
        name = this.gameObject.name;
    }
    void Start()
    {
        PlayStand();
    }
    public void WalkToTarget(Transform[] points)
    {
        walkPoints = points;
        walkToTarget = true;
        GetComponent<Animator>().CrossFade("IdleWalk", 0.1f);
        // If the character is on the positive local x side of the last waypoint, it resumes at the
        // second-to-last point. Otherwise it snaps to the first point's x and z, drops onto
        // whatever a downward raycast hits, and keeps its current nowPoint.
        if (walkPoints[walkPoints.Length - 1].InverseTransformPoint(this.transform.position).x > 0)
        {
            nowPoint = walkPoints.Length - 2;
        }
        else
        {
            this.transform.position = new Vector3(walkPoints[0].position.x, this.transform.position.y, walkPoints[0].position.z);
            RaycastHit hit;
            if (Physics.Raycast(this.transform.position, -this.transform.up, out hit))
            {
                this.transform.position = hit.point;
            }
        }
    }

    public void PlayByeAudio()
    {
        if (byeAudio != null)
        {
            // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
            // be picked.
            var byeClip = byeAudio[Random.Range(0, byeAudio.Length)];
            DarkTonic.MasterAudio.MasterAudio.PlaySound(byeClip);
        }
    }

    void SetSpeed()
    {

        GetComponent<Animator>().speed = 1;
    }

    void Update()
    {

        if (walkToTarget)
        {
            // Finds the yaw toward the waypoint by briefly facing it and keeping only the y angle.
            // It then restores the old rotation and turns at most 300 degrees per second toward
            // that level heading.
            Quaternion currentRotation = this.transform.rotation;
            this.transform.forward = walkPoints[nowPoint].position - this.transform.position;
            Vector3 targetEuler = new Vector3(0, this.transform.eulerAngles.y, 0);
            this.transform.rotation = currentRotation;

            this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.Euler(targetEuler), 300 * Time.deltaTime);
            this.transform.Translate(0, 0, tranlateSpeed * Time.deltaTime);

            currentDistanceVector = transform.position - walkPoints[nowPoint].position;

            currentDistanceVector.y = 0;
            // Away from the waypoint, the height target is the higher of the ground below and the
            // ground walkForwardSpeed * detectAdvanceTime ahead (0.5 units with the defaults), so
            // slopes are climbed early. Closer than that, the ground under the waypoint is used.
            if (currentDistanceVector.magnitude > walkForwardSpeed * detectAdvanceTime)
            {


           
     
                newTargetPosition = GetGroundPosition(transform.position);

                forwardTargetPoisiton = GetGroundPosition(transform.position + transform.forward * walkForwardSpeed * detectAdvanceTime);
                if (forwardTargetPoisiton.y > newTargetPosition.y)
                {
                    newTargetPosition.y = forwardTargetPoisiton.y;
                }

            }
            else
            {
                newTargetPosition = GetGroundPosition(walkPoints[nowPoint].position);

            }
           
            // Within a band of walkUpSpeed * 0.05 (0.025 with the default 0.5) the height is left
            // alone. Outside it, the height moves at 2 * walkUpSpeed, which is 1 unit per second
            // by default.
            if (this.transform.position.y > (newTargetPosition.y + walkUpSpeed * 0.05f))
            {
                this.transform.Translate(0, -2 * walkUpSpeed * Time.deltaTime, 0);

            }
            else if (this.transform.position.y < (newTargetPosition.y - walkUpSpeed * 0.05f))
            {
                this.transform.Translate(0, 2 * walkUpSpeed * Time.deltaTime, 0);
            }

            if (Vector2.Distance(new Vector2(this.transform.position.x, this.transform.position.z), new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.5f)
            {
                if (isGetOn)
                {
                    //倒数第二个点时开始上坡动画
                    nowPoint++;
                    if (nowPoint == walkPoints.Length - 1)
                    {
                        GetComponent<Animator>().CrossFade("UphillWalk", 0.5f);

                    }
                    if (nowPoint == walkPoints.Length)
                    {
                        walkToTarget = false;
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    nowPoint++;
                    if (nowPoint == walkPoints.Length)
                    {
                        //进入最终点后，将移动动画改为立即，拉回正常动画，原地站立
                  
                        this.transform.DOMove(newTargetPosition, 0.3f).SetUpdate(true);
                        // SetUpdate(true) makes these tweens ignore Time.timeScale. Over 0.3
                        // seconds they move the character onto the last ground target and turn it
                        // to the final waypoint's facing.
                        this.transform.DORotate(walkPoints[walkPoints.Length - 1].rotation.eulerAngles, 0.3f).SetUpdate(true);
                        PlayStand(0.1f);
                        isOver = true;
                        walkToTarget = false;
                    }
                }
            }
        }
    }

    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return SetGroundPosition.GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer, SetGroundPosition.GroundPositionType.Both);
    }
    public void HandUp()
    {
        GetComponent<Animator>().CrossFade("HandUp", 0.1f);
        if (helloAudio != null)
        {

            var helloClip = helloAudio[Random.Range(0, helloAudio.Length)];
            DarkTonic.MasterAudio.MasterAudio.PlaySound(helloClip);
        }
    }
    [ContextMenu("PlayWalk")]
    public void PlayWalk()
    {
        GetComponent<Animator>().CrossFade("IdleWalk", 0.1f);
    }
    /// <summary>
    /// Cross-fades to standing over crossFadeTime, while the parameterless overload below switches
    /// to it at once.
    /// </summary>
    void PlayStand(float crossFadeTime)
    {
        GetComponent<Animator>().CrossFade("IdleStand", crossFadeTime);
    }

    [ContextMenu("PlayStand")]
    void PlayStand()
    {
        GetComponent<Animator>().Play("IdleStand");
    }

}
