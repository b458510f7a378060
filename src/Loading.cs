using System.Collections;
using UnityEngine;

/// <summary>
/// Sits in the loading scene and loads the scene asked for by LoadScene.
/// </summary>
public class Loading : MonoBehaviour
{
    public static string nextScene;

    /// <summary>
    /// Shows the loading scene, which then loads sceneName.
    /// </summary>
    public static void LoadScene(string sceneName, string loadingSceneName)
    {
        nextScene = sceneName;
        Application.LoadLevel(loadingSceneName);
    }

    IEnumerator Start()
    {
        yield return Application.LoadLevelAsync(nextScene);
    }
}
