/*
 * Drives one IK goal of an Animator to a target's pose, with the offset taken in the target's
 * local space. The IK weight blends back in after each enable.
 */
using UnityEngine;

public class SetIKPosition : MonoBehaviour
{
    public Transform target;
    public Animator animator;
    public AvatarIKGoal  type;
    public Vector3 offset;
    float weight;
    Vector3 pos;

    void Start()
    {
     
    }
    //设置weight
    void OnEnable()
    {
        weight = 0.0f;
    }

    //IK覆盖
    void OnAnimatorIK()
    {
        //存在目标的情况下
        if (target == null)
        {
            return;
        }
        pos = target.TransformPoint(offset);
        // The weight rises by 2 per second, so full IK is reached 0.5 s after OnEnable reset it to
        // 0.
        weight = Mathf.MoveTowards(weight, 1.0f, 2.0f * Time.deltaTime);//使weight趋向于1
        //将当前的IKPos 权重设为weight
        animator.SetIKPositionWeight(type, weight);
        animator.SetIKPosition(type, pos);//将当前的IkPos设为目标位置
        animator.SetIKRotation(type, target.rotation);

    }


    void OnDrawGizmos()
    {

    }
}
