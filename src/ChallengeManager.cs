/*
 * Tracks whether a cargo box has earned extra time in the forklift challenge. freshBool marks a
 * new box as not grounded, with the car and the box both inside the add-time zone.
 * isSuccessAddTime reports success once the box is grounded and the car is out of the zone.
 */
using UnityEngine;
using GameDataEditor;

public class ChallengeManager : MonoBehaviour
{
    public static ChallengeManager single;

    #region 货箱加时机关
    //货箱加时机关
    public GameObject targetBox;//货箱
    public bool boxisGround;//是否着地
    public bool carisInTimeBox;//车子是否在加时范围内块
    public bool boxIsInTimeBox;//货箱是否在加时范围区块

    #endregion

    /// <summary>
    /// Creates the manager on a new GameObject only in forklift challenge mode; in any other mode
    /// with no instance, it returns null.
    /// </summary>
    public static ChallengeManager getSinton()
    {
        if (single == null && CarParkGameRule.single.modeType == GDEModeDataDataKeys.Mode_ForkliftChallenge)
        {
            single = new GameObject() { name = "ChallengeManager" }.AddComponent<ChallengeManager>();
        }
        return single;
    }

    #region 货箱加时方法集合

    public void freshBool(GameObject obj)
    {
        targetBox = obj;

        boxisGround = false;
        carisInTimeBox = true;
        boxIsInTimeBox = true;
    }

    public bool isSuccessAddTime()
    {

        if (boxisGround && !carisInTimeBox)
        {
            print("add time success!!!");
            return true;
        }
        else
        {
            return false;
        }
    }

    #endregion

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
