using UnityEngine;

public class TimeManager
{
    /// <summary>
    /// The game's time scale: 0 pauses, 1 is normal speed.
    /// </summary>
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
