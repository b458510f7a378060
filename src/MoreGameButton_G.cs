/*
 * Opens a store search page through Application.OpenURL when a pointer is released over this
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameDataEditor;
using milaTor.Widget;
using DarkTonic.MasterAudio;

public class MoreGameButton_G : MonoBehaviour, IPointerUpHandler {
	public void OnPointerUp (PointerEventData eventData)
	{
		Application.OpenURL("market://search?q=pub:ZallalinGames");
	}
}
