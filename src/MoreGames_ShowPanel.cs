/*
 * Exposes two button handlers, ShowRateme and ShowMoreGames, whose bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGames_ShowPanel : MonoBehaviour {


	public bool showPublisherPage;

    public void ShowRateme()
    {
    }
	public void ShowMoreGames(){
	}
	
}
