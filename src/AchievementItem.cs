/*
 * Drives one row of the achievement list. It reads the achievement's current stage from Main and
 * fills in the name, icon, description, reward, progress bar and cup icons. When the stage target
 * is met and not yet claimed, it swaps the wait button for a claim button. Claiming marks the
 * stage collected, moves the achievement to its first uncollected stage, notifies listeners and
 * asks the parent AchievementPanel to reload before redrawing. The panel must assign
 * achievementData before Start runs, since Start and every redraw read it.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using milaTor.Widget;
using DarkTonic.MasterAudio;

public class AchievementItem : MonoBehaviour {


	public Text name;
	public Text describe;
	public Text rewardText;
	public Image sliderImage;
	public Image iconIamge;
	public Button getButton;
	public Button waitButton;
	public Image [] cupImages;
	public Image finishImage;
	public Text numberText;
	public GameObject rewardObj;

	public GameDataEditor.GDEAchievementData achievementData;
	public GameDataEditor.GDEAchievementStageData achievementNowStageData;
	public int _number;
	
	// Use this for initialization
	void Start () {
		getButton.onClick.AddListener(OnGetReward);
		achievementNowStageData=Main.Sington().GetAchievementStageData(achievementData.nowStage);
		// Registering for "SetStage" lets AchievementPanel redraw every row with one posted
		// notification.
		NotificationCenter.DefaultCenter.AddObserver(this,"SetStage");
	}
	public void OnEnable()
	{
		// Each time the row is enabled, the redraw runs after a 0.1 s delay instead of at once.
		Invoke("SetStage", .1f);
	}
	public void SetStage()
	{

		 achievementNowStageData=Main.Sington().GetAchievementStageData(achievementData.nowStage);
		getButton.gameObject.SetActive(false);
		waitButton.gameObject.SetActive(true);
		finishImage.gameObject.SetActive(false);


		name.text=achievementNowStageData.achievementStageName;
		iconIamge.sprite=Resources.Load<Sprite>("Icon/AchievementIcon/"+achievementData.icon);
		iconIamge.SetNativeSize();


		describe.text=achievementNowStageData.achievementDescribe;

		rewardText.text=achievementNowStageData.reward.ToString();
		sliderImage.fillAmount=achievementData.nowValue/achievementNowStageData.totalValue;
		numberText.text=achievementData.nowValue.ToString("0.00")+"/"+achievementNowStageData.totalValue.ToString("0.00");
		if (achievementData.nowValue >= achievementNowStageData.totalValue &&  achievementNowStageData.haveGet == false) {
			
			getButton.gameObject.SetActive(true);
			waitButton.gameObject.SetActive(false);

			// Tells the parent panel which row has a reward waiting, using the index the panel
			// gave this row.
			GetComponentInParent<AchievementPanel>().nowDestItem=_number;

		}
		// Counts collected stages and shows one cup per collected stage, matching cupImages to
		// stage_list by index; with the first two of four stages collected, number is 2 and cups 0
		// and 1 show.
		int number=0;
		for (int i=0; i<achievementData.stage_list.Count; i++) {
			GDEAchievementStageData stage =Main.Sington().GetAchievementStageData(achievementData.stage_list[i]);
			
			if(stage.haveGet)
			{
				number++;
				cupImages[i].gameObject.SetActive(true);
			}else
			{
				cupImages[i].gameObject.SetActive(false);
			}
		}
		achievementNowStageData.stageNumber=number;
		// Four or more collected stages switch the row to its finished look, overriding the
		// buttons set above.
		if (achievementNowStageData.stageNumber >= 4) {

			SetFinish();
		}

	}
	public void SetFinish(bool isFinish=true)
	{


		rewardObj.SetActive(!isFinish);
		finishImage.gameObject.SetActive(isFinish);
		getButton.gameObject.SetActive(!isFinish);
		waitButton.gameObject.SetActive(!isFinish);
		// Shows the target on both sides, cut to whole numbers, e.g. "50/50".
		numberText.text=((int)achievementNowStageData.totalValue).ToString()+"/"+((int)achievementNowStageData.totalValue).ToString();
		sliderImage.fillAmount=1;


	}
	public void OnGetReward()
	{
		Main.Sington().SpendCash( -achievementNowStageData.reward);
		achievementNowStageData.haveGet=true;

		// Picks the first uncollected stage in list order; if every stage is collected, nowStage
		// keeps its previous value.
		for(int a=0;a<achievementData.stage_list.Count;a++)
		{
			if (Main.Sington().GetAchievementStageData(achievementData.stage_list[a]).haveGet==false)
			{
				achievementData.nowStage=achievementData.stage_list[a];
				break;
			}
		}
		MasterAudio.PlaySound ("Buy");
		NotificationCenter.DefaultCenter.PostNotification (this, "FreshCheckState");
		GetComponentInParent<AchievementPanel> ().FreshAchievementPanelData ();
		SetStage();

	}

}
