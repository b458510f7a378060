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
    /// Crane objects are always hidden first. Mode1 hides painting. Mode5 hides painting and wheels
    /// and shows the single car upgrade. Other keys leave the buttons in their scene state.
    /// </summary>
    public void SetMode()
    {
        for (int i = 0; i < CraneModeobj.Length; i++)
        {
            CraneModeobj[i].SetActive(false);
        }
        switch (Main.Sington().GetNowModeData().Key)
        {
            case "Mode1":
                paintButton.SetActive(false);
                break;
            case "Mode2":
                break;
            case "Mode3":
                break;
            case "Mode4":
                break;
            case "Mode5":
                paintButton.SetActive(false);
                wheelButton.SetActive(false);
                SetOnlyOneCarUIState();
                break;
            case "Mode6":
                break;
            default:
                break;
        }
    }

}
