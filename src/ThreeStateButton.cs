/*
 * Manages a button's selected highlight and its red notification dot. Reset, which the editor runs
 * when the component is added or reset, picks up the Button and the children named RedPoint and
 * SelectedImage. Each frame, Update recomputes the dot from specialRedPointType, leaving None and
 * ForceOn alone. The static helpers apply the same change to many buttons at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreeStateButton : MonoBehaviour {
	public Button _button;
	public Image redPoint;
	public GameObject selectedObj;
	public bool choosed = false;
	public bool isRedPointOn = false;
	public RedPointType specialRedPointType = RedPointType.None;
	public System.Collections.Generic.List<ThreeStateButton> childStateButtons = new System.Collections.Generic.List<ThreeStateButton>();
	public enum RedPointType{
		None,
		ForceOn, 
		DailyBouns, 
		DailyLottery,
		CombineMenu
	}
	// Use this for initialization
	public void Reset(){
		_button = GetComponent<Button>();
		Transform tempTransform = transform.FindChild("RedPoint");
		if(tempTransform != null){
			redPoint = tempTransform.GetComponent<Image>();
		}
		tempTransform = transform.FindChild("SelectedImage");
		if(tempTransform != null){
			selectedObj = tempTransform.gameObject;
		}
	}

	void Start(){
		if(specialRedPointType == RedPointType.ForceOn){
			SetLight(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// ForceOn was lit once in Start and None is never lit by Update; both keep whatever state
		// they were last given.
		if(specialRedPointType == RedPointType.None || specialRedPointType == RedPointType.ForceOn){
			return;
		}
		if(specialRedPointType == RedPointType.DailyBouns){
			SetLight(!DailyBonusControl.HasGotAdsReward());
		}else if(specialRedPointType == RedPointType.DailyLottery){
			SetLight(DailyLotteryReward.IsLotteryAvailable);
		}else if(specialRedPointType == RedPointType.CombineMenu){
			// The combined dot is on when any child button's isRedPointOn is set, using the values
			// the children last stored.
			isRedPointOn = false;
			for(int i = 0; i < childStateButtons.Count; i++){
				if(childStateButtons[i].isRedPointOn){
					isRedPointOn = true;
					break;
				}
			}
			SetLight(isRedPointOn);
		}
	}

	/// <summary>
	/// Selection disables the red point's Image component, a separate switch from the toggle
	/// SetLight applies, so a chosen button shows no dot even while isRedPointOn is true.
	/// </summary>
	public void SetChoosed(bool setChoosed = true){
		UnlockTypePanel.ToggleOjectActive(selectedObj, setChoosed);
		if(redPoint){
			redPoint.enabled = !setChoosed;
		}
		choosed = setChoosed;
	}

	public void SetLight(bool isLight = true){
		isRedPointOn = isLight;
		UnlockTypePanel.ToggleOjectActive(redPoint, isLight);
	}

	/// <summary>
	/// Null entries are skipped; the list overload copies the list to an array and reuses the
	/// params version.
	/// </summary>
	public static void SetChoosed(System.Collections.Generic.List<ThreeStateButton> list, bool flag){
		SetChoosed(flag, list.ToArray());
	}
	public static void SetChoosed(bool flag, params ThreeStateButton[] array){
		for(int i = 0; i < array.Length; i++){
			if(array[i] != null)
				array[i].SetChoosed(flag);
		}
	}

	public static void SetLight(System.Collections.Generic.List<ThreeStateButton> list, bool flag){
		SetLight(flag, list.ToArray());
	}
	public static void SetLight(bool flag, params ThreeStateButton[] array){
		for(int i = 0; i < array.Length; i++){
			if(array[i] != null)
				array[i].SetLight(flag);
		}
	}
}
