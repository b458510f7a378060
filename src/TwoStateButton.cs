/*
 * Switches a UI button between normal and selected looks. With changeSprite set it swaps the Image
 * sprite between icons[0] and icons[1]; otherwise it toggles choosedImage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TwoStateButton : MonoBehaviour {

	
	//0 -> 未选择 ， 1 -> 选择
	public string buttonName;
	public bool changeSprite = true;
	public Sprite[] icons;
	public Image choosedImage;
	public Image notChoosedImage;
	public Button button;
	[ContextMenu("ChangeToNormal")]
	public void ChangeToNormal()
	{
		if(changeSprite == true)
		{
			// Unlike ChangeToSelect, this does not call SetNativeSize, so the image keeps the
			// selected sprite's size.
			GetComponent<Image>().sprite = icons[0];
		}
		else
		{
			choosedImage.enabled = false;
		}
	}
	
	[ContextMenu("ChangeToSelect")]
	public void ChangeToSelect()
	{
		if(changeSprite == true)
		{
			GetComponent<Image>().sprite = icons[1];
			GetComponent<Image>().SetNativeSize();
		}
		else
		{
			choosedImage.enabled = true;
		}
	}

	/// <summary>
	/// Shows any icon by index and resizes to it; id must be inside icons.
	/// </summary>
	public void ChangeTo(int id)
	{
		GetComponent<Image>().sprite = icons[id];
		GetComponent<Image>().SetNativeSize();
	}
	public void ChangeToDisable(bool disable = true)
	{
		// Passing true hides the whole button object; false shows it again.
		gameObject.SetActive(!disable);
	}
	
	
}
