/*
 * Decides whether free mode is still locked by comparing the summed career stars with the unlock
 * threshold from user data, and shows both numbers on the given labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FreeModeLockInfo : MonoBehaviour
{
    public Text[] destStarNumber;
    public Text[] nowStarNumber;

    public void Start()
    {
        SetStarNumberShow();
    }

    public bool FreeModelock()
    {
        // FreeModeLock defaults to 1, meaning locked; once the star check stores 0, the mode stays
        // unlocked without counting stars again.
        if (PlayerPrefs.GetInt("FreeModeLock", 1) == 0)
        {
            return false;
        }
        if (GetCareerModeStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber)
        {
            if (PlayerPrefs.GetInt("FreeModeLock", 1) == 1)
            {
                PlayerPrefs.SetInt("FreeModeLock", 0);
            }
            return false;
        }
        return true;
    }

    public int GetCareerModeStarNumber()
    {
        int starNumber = 0;

        List<string> levelKeyList = GDEDataExtensions.GetKeysList<GameDataEditor.GDELevelDataData>();
        // Only the first 30 level keys are summed, so the key list must hold at least 30 entries.
        for (int i = 0; i < 30; i++)
        {
            starNumber += Main.Sington().GetNowModeLevelData(levelKeyList[i]).nowStars;
        }
        return starNumber;
    }

    public void SetStarNumberShow()
    {
        int destNumber = Main.Sington().GetUserData().FreeModeUnockStarNumber;
        int nowNumber = GetCareerModeStarNumber();
        for (int i = 0; i < destStarNumber.Length; i++)
        {
            destStarNumber[i].text = destNumber.ToString();

        }
        for (int i = 0; i < nowStarNumber.Length; i++)
        {
            nowStarNumber[i].text = nowNumber.ToString();

        }
    }


}
