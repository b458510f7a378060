/*
 * Loads a scene after a delay, using a new object that invokes its own Change.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour
{
    public string sceneName;

    /// <summary>
    /// Loads the scene after time seconds.
    /// </summary>
    public static void StartChange(string sceneName, float time)
    {
        ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
        change.sceneName = sceneName;
        // Invoke finds Change by its name.
        change.Invoke("Change", time);
    }

    void Change()
    {
        Application.LoadLevel(sceneName);
    }
}
