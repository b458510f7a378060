using UnityEngine;

public class SetModeUI : MonoBehaviour
{
    public GameObject buyCarButton;
    public GameObject paintButton;
    public GameObject wheelButton;
    public GameObject itemPanel;
    public GameObject[] CraneModeobj;
    public GameObject  oneCarUpgrade;

    // Use this for initialization
    void Start()
    {
        SetMode();
    }

    //除了漆的单车模式
    public void SetOnlyOneCarUIState()
    {
        itemPanel.SetActive(false);
        oneCarUpgrade.SetActive(true);
    }

    /// <summary>
    /// Crane objects are always hidden first. Mode_StoryLine hides painting. Mode_Plane hides painting
    /// and wheels and shows the single car upgrade. Other keys leave the buttons in their scene state.
    /// </summary>
    public void SetMode()
    {
        for (int i = 0; i < CraneModeobj.Length; i++)
        {
            CraneModeobj[i].SetActive(false);
        }
        switch (Main.Sington().GetNowModeData().Key)
        {
            case "Mode_StoryLine":
                paintButton.SetActive(false);
                break;
            case "Mode_SmallCar":
                break;
            case "Mode_Truck":
                break;
            case "Mode_ForkliftLevel":
                break;
            case "Mode_Plane":
                paintButton.SetActive(false);
                wheelButton.SetActive(false);
                SetOnlyOneCarUIState();
                break;
            case "Mode_ForkliftChallenge":
                break;
            default:
                break;
        }
    }

}
