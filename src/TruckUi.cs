using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Control panel of a driven vehicle, made from the vehicle's contrlUIPrefab. The vehicle wires the
/// buttons and drives the dashboard (direction, speed, needles, radio title).
/// </summary>
public class TruckUi : MonoBehaviour
{
    public TwoStateButton twoFlashButton;
    public TwoStateButton leftFlashButton;
    public TwoStateButton rightFlashButton;
    public TwoStateButton wiperButton;
    public TwoStateButton carLightButton;
    public TwoStateButton engineButton;
    public TwoStateButton audioButton;
    public Button trumpetButton;
    public Button cameraButton;

    public Text dirText;
    public Text speedText;
    public Text audioMusicText;
    public Transform speedArrow;
    public Transform rpmArrow;
    public Transform waterArrow;
}
