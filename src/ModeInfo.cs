/*
 * Persistent singleton holding the current game mode and the free-mode flags. The mode type is
 * parsed from Main's user data at start; the setter writes it back and refreshes the cached mode
 * row from GDE data. PlayerPrefs hold the free-mode flags and a saved car pose.
 */
using UnityEngine;

public class ModeInfo : MonoBehaviour
{
    //当前模式信息
    [SerializeField] GameDataEditor.GDEModeDataData _nowModeData;
    #region 当前模式枚举
    //当前模式的类型
    [SerializeField]
    [ReadOnly]
    GameDataEditor.GDEModeDataDataKeys _nowModeType = GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftLevel;
    /// <summary>
    /// Setting the mode stores its name in the user data and reloads the cached row, so both stay
    /// matched to the new type.
    /// </summary>
    public GameDataEditor.GDEModeDataDataKeys nowModeType
    {
        get { return _nowModeType; }
        set
        {
            _nowModeType = value;
            Main.Sington().GetUserData().nowMode = value.ToString();
            GetNowModeData();
        }
    }
    //获取当前模式的数据
    public GameDataEditor.GDEModeDataData GetNowModeData(bool refresh=false)
    {
        // Reloads when forced, when nothing is cached, or when the cached row's Key differs from
        // the enum name, for example after _nowModeType changes without going through the setter.
        if(refresh || _nowModeData.IsNullOrEmpty() || _nowModeData.Key != _nowModeType.ToString())
        {
            _nowModeData = GetModeData(_nowModeType);
        }
        return _nowModeData;
    }
    //获取制定模式的数据
    public GameDataEditor.GDEModeDataData GetModeData(GameDataEditor.GDEModeDataDataKeys modeType)
    {
        return GDEDataExtensions.TryGetCustom<GameDataEditor.GDEModeDataData>(modeType.ToString());
    }
    #endregion

    //是否处在自由模式
    public string IsFreeMode = "IsFreeMode";
    //是否解锁自由模式
    public string FreeModeIsUnLock = "FreeModeIsUnLock";
    //是否第一次进入自由模式
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";

    /// <summary>
    /// These public key strings decide which PlayerPrefs entries are read and written; changing one
    /// switches the entry.
    /// </summary>
    public string carPosition_X = "carPosition_X";
    public string carPosition_Y = "carPosition_Y";
    public string carPosition_Z = "carPosition_Z";
    public string carAngle_X = "carAngle_X";
    public string carAngle_Y = "carAngle_Y";
    public string carAngle_Z = "carAngle_Z";

    static ModeInfo sington;

    //创建全局实例单例
    public static ModeInfo GetSington()
    {
        // The first call builds a ModeInfoSington object kept across scene loads and runs
        // GameStartSet on it at once, so the caller gets the saved mode right away.
        if (sington == null)
        {
            GameObject info = new GameObject { name = "ModeInfoSington" };
            DontDestroyOnLoad(info);
            sington = info.AddComponent<ModeInfo>();
            sington.GameStartSet();
        }
        return sington;
    }

    //储存车子位置数据
    public void StoreCarPosition(Vector3 position, Vector3 angle)
    {
        PlayerPrefs.SetFloat(carPosition_X, position.x);
        PlayerPrefs.SetFloat(carPosition_Y, position.y);
        PlayerPrefs.SetFloat(carPosition_Z, position.z);
        PlayerPrefs.SetFloat(carAngle_X, angle.x);
        PlayerPrefs.SetFloat(carAngle_Y, angle.y);
        PlayerPrefs.SetFloat(carAngle_Z, angle.z);
    }

    public Vector3 oldCarPosition()
    {
        // Keys never stored read back as 0, so with no save this returns the origin.
        Vector3 position =new  Vector3(PlayerPrefs.GetFloat(carPosition_X), PlayerPrefs.GetFloat(carPosition_Y), PlayerPrefs.GetFloat(carPosition_Z));
        return position;
    }

    public Vector3 oldCarAngle()
    {
        Vector3 angle=new Vector3(PlayerPrefs.GetFloat(carAngle_X), PlayerPrefs.GetFloat(carAngle_Y), PlayerPrefs.GetFloat(carAngle_Z));
        return angle;
    }

    /// <summary>
    /// Runs the setup again; FristTime_Set guards the defaults, so only the mode re-parse repeats.
    /// </summary>
    void Start()
    {
        GameStartSet();
    }
    //游戏开始 初始化参数
    public void GameStartSet()
    {
        // FristTime_Set reads 0 until it is set, so the defaults are written only once per
        // PlayerPrefs store.
        if (PlayerPrefs.GetInt("FristTime_Set") == 0)
        {
            PlayerPrefs.SetInt(IsFreeMode, 0);//初始为非自由模式
            PlayerPrefs.SetInt(FreeModeIsUnLock, 0);//初始为自由模式未解锁
            PlayerPrefs.SetInt(HaveEnteredFreeMode, 0);//初始为未进入过自由模式
            PlayerPrefs.SetInt("FristTime_Set", 1); //初始化设置
        }
        Debug.Log(" Now Mode :" + Main.Sington().GetUserData().nowMode +" --> Time "+Time.time);
        // Overwrites any mode set earlier with the one saved in the user data.
        _nowModeType = ExtensityMethodLibrary.ExtensityMethod.ParseEumn< GameDataEditor.GDEModeDataDataKeys> (Main.Sington().GetUserData().nowMode);
    }

    public bool IsInFreeMode()
    {
        if (PlayerPrefs.GetInt(IsFreeMode) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool UnlockFreeMode()
    {
        return true;
    }
    //当前总共拥有多少星
    public int NowStarNumber()
    {
        int starNumber = 0;
        // Walks levels from 1 until GetNowLevelData returns null, summing their stars.
        for (int i = 1; Main.Sington().GetNowLevelData(i) != null; i++)
        {
            starNumber += Main.Sington().GetNowLevelData(i).nowStars;
        }
        return starNumber;
    }

}
