/*
 * Floats a marker over the player's vehicle that shows the name and icon of the last completed
 * forklift career entry. Each frame TrackItem finds the vehicle's "MarkShowPosition" child,
 * projects it through worldViewCamera and moves itemRoot there, or hides itemRoot by scaling it to
 * zero. FreshInfo runs only in Start, so later completions show only after it is called again.
 * Outside play mode, both methods work on the serialized fields for editor preview.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;

public class ForkliftLevelMarkShow : MonoBehaviour {
	public Transform targetPosition;
	public Camera worldViewCamera;

	public Transform itemRoot;




	public Text showName;
	public ImageSpriteSizeSetter iconImage;



	[ReadOnly]
	[SerializeField]
	GDEForkLiftCareerData targetShow;
	[SerializeField]
	Vector3 targetScreenPostioon;

	public bool autoCheckTargetPoition=true;
	// Use this for initialization
	void Start () {
		FreshInfo ();
	}
	
	// Update is called once per frame
	void Update () {
		TrackItem ();
	}

	[ContextMenu("TrackItem")]
	public void TrackItem()
	{

		if (Application.isPlaying) {
			if(UserVehicles.GetSington().nowUserCar!=null)
			{
				// Looks the point up again when there is none or when it belongs to another car,
				// e.g. after the player switches vehicles.
				if(targetPosition==null||targetPosition.parent!=UserVehicles.GetSington().nowUserCar.transform)
				{
					targetPosition=UserVehicles.GetSington().nowUserCar.transform.FindChild("MarkShowPosition");
				}
			}
			else
			{
				targetPosition=null;
			}
		}

		// Outside play mode, a missing targetShow does not hide the marker.
		if ((autoCheckTargetPoition&&(targetPosition==null||worldViewCamera == null))||(Application.isPlaying&&targetShow.IsNullOrEmpty())) {
			itemRoot.localScale=Vector3.zero;
		}
		else
		{
			itemRoot.localScale=Vector3.one;
			if (targetPosition != null&&worldViewCamera!=null) {
				
				targetScreenPostioon=worldViewCamera.WorldToScreenPoint(targetPosition.transform.position);
				// Keeps the marker's own depth and takes only the projected x and y.
				targetScreenPostioon.z=itemRoot.position.z;
				itemRoot.position=targetScreenPostioon;
			} 
		}
	}

	[ContextMenu("FreshInfo")]
	public void FreshInfo()
	{
		if (Application.isPlaying) {
			var targetList=GDEDataExtensions.GetDataList<GDEForkLiftCareerData>();

			targetShow=null;
			// Scans from the end, so the completed entry latest in list order wins.
			for(int i=targetList.Count-1;i>=0;i--)
			{
				if(targetList[i].isCompleted)
				{
					targetShow=targetList[i];
					break;
				}
			}
		}

		if ((Application.isPlaying&&(!targetShow.IsNullOrEmpty()))||Application.isPlaying==false) {
			if(showName!=null)
			{

				showName.text=targetShow.showName;
			}
			if(iconImage!=null)
			{
				iconImage.SetSprite( UnlockTypePanel.GetIcon(targetShow.icon));
				
			}
		}
	
	}
	

}
