/*
 * One row of a result screen: an icon, a label, and a line reading count × ratio = reward, with
 * the numbers either set at once or animated by TextNumberChangeAnim. The static helpers apply the
 * same call to every row in a list whose infoType matches, so several rows can share one type.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ResultInfoDetail : MonoBehaviour
{
	public ResultInfoDetailType infoType;
	public ImageSpriteSizeSetter iconImage;
	public Text labelInfo;
	public string countInfoHead;
	public int countInfoValue;
	public Text countInfo;
	public float ratioInfoValue;
	public Text ratioInfo;
	public int rewardInfoValue;
	public Text rewardInfo;
	public string ratioInfoHead = "x";
	public string rewardInfoHead = string.Empty;
	public float numberAnimDuration;

	public void SetIcon(string iconPath)
	{
		if (iconImage != null)
		{
			iconImage.SetSprite(UnlockTypePanel.GetIcon(iconPath));
		}
	}

	public void ShowInfo(string label)
	{
		if (labelInfo != null)
		{
			labelInfo.text = label;
		}
	}

	public void ShowInfo(int countValue, float ratioValue, int multi = 1)
	{
		countInfoValue = countValue;
		ChangeNumber(countInfo, 0, countValue, countInfoHead, numberAnimDuration);

		// The shown ratio includes multi: ratio 1.5 with multi 2 shows 3.
		ratioInfoValue = ratioValue * multi;
		if (ratioInfo != null)
		{
			ratioInfo.text = ratioInfoValue.ToString();
		}

		// The reward truncates count × ratio before multiplying by multi: count 7, ratio 1.5 and
		// multi 2 give (int)10.5 = 10, then 20 rather than 21.
		rewardInfoValue = (int)(countValue * ratioValue) * multi;
		ChangeNumber(rewardInfo, 0, rewardInfoValue, rewardInfoHead, numberAnimDuration);
	}

	public void ChangeNumber(Text text, int oldNumber, int targetNumber, string headStr, float numberAnimDuration)
	{
		if (text == null)
		{
			return;
		}

		// A duration of zero or less writes the final text at once; otherwise the number animates
		// up from oldNumber, which ShowInfo passes as 0.
		if (numberAnimDuration <= 0)
		{
			text.text = headStr + targetNumber;
		}
		else
		{
			TextNumberChangeAnim.ChangeNumber(text, oldNumber, targetNumber, numberAnimDuration, headStr);
		}
	}


	public static void SetIcon(List<ResultInfoDetail> infoDetails, ResultInfoDetailType infoType, string iconPath)
	{
		for (int i = 0; i < infoDetails.Count; ++i)
		{
			if(infoDetails[i].infoType == infoType)
			{
				infoDetails[i].SetIcon(iconPath);
			}
		}
	}

	public static void ShowInfo(List<ResultInfoDetail> infoDetails, ResultInfoDetailType infoType, string label)
	{
		for (int i = 0; i < infoDetails.Count; ++i)
		{
			if (infoDetails[i].infoType == infoType)
			{
				infoDetails[i].ShowInfo(label);
			}
		}
	}

	public static void ShowInfo(List<ResultInfoDetail> infoDetails, ResultInfoDetailType infoType, int countValue, float ratioValue, int multi = 1)
	{
		for (int i = 0; i < infoDetails.Count; ++i)
		{
			if (infoDetails[i].infoType == infoType)
			{
				infoDetails[i].ShowInfo(countValue, ratioValue , multi);
			}
		}
	}
}
