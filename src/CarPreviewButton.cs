/*
 * Shows one car in the garage list with its icon, lock overlay and selection mark, and makes it
 * the garage's current car when clicked. LoadData must run before Start, because Start loads the
 * icon from data.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;


public class CarPreviewButton : MonoBehaviour {
	public Image carView;
	public GameObject lockObj;
	public GameDataEditor.GDECarData data;
	public Button clickButton;
	public Garage garage;
	public int number;
	public Image choosedImage;
	// Use this for initialization
	void Start () {
	
		NotificationCenter.DefaultCenter.AddObserver(this,"SetUnChoosed");
		LoadIcon();
	}

	public void LoadData(GameDataEditor.GDECarData _data)
	{
		data = _data;

		SetLock(!data.isunlock);
	}
	public void OnClick()
	{
		SetChoosed();
		MasterAudio.PlaySound("Menu_Click01");
		if (data.isunlock) {
			garage.nowCar=number;
		}
		else
		{
			// Locked cars are still selected, but they also trigger the unlock animation's shake.
			garage.nowCar=number;
			GameObject.FindObjectOfType<UnlockAnimate>().shake();
		}
		// Every button observing "SetUnChoosed" clears its mark, this one included, so SetChoosed
		// runs again afterwards to leave only this car marked.
		NotificationCenter.DefaultCenter.PostNotification (this, "SetUnChoosed");
		SetChoosed ();
	}
	

	[ContextMenu("SetChoosed")]
	public void SetChoosed()
	{
		
		choosedImage.gameObject.SetActive(true);
	}
	public void SetUnChoosed()
	{
		
		choosedImage.gameObject.SetActive(false);
	}
	private void SetLock(bool setLock)
	{
		lockObj.SetActive (setLock);
	}

	public void LoadIcon()
	{
		carView.sprite=Resources.Load<Sprite>("Icon/VehicleIcon/"+data.icon);

	}
}
