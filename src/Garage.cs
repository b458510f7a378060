/*
 * Runs the garage scene: it loads every car record, shows one of them, and drives the paint, wheel
 * and board menus and the unlock panel for that car. Awake publishes the static garage, loads the
 * cars and restores the player's saved car before the car buttons run their Start. Start
 * subscribes to notifications by method name and applies the first menu state. The notification
 * handlers change the shown car's data and post refresh messages for other components, while
 * ChangeState swaps menu configuration, camera and preview.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using milaTor.Widget;
using DarkTonic.MasterAudio;

/// <summary>
/// The garage scene's car registry: the car list, the car on show and its custom menus.
/// </summary>
public class Garage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this instance, so a
    /// newer garage is not wiped.
    /// </summary>
    public static Garage garage;
    /// <summary>
    /// Set before loading the garage to open a widget on arrival, e.g. the level select after a level.
    /// </summary>
    public static bool initWidgets;
    /// <summary>
    /// Read by Start only while initWidgets is set.
    /// </summary>
    public static WidgetName initWidgetType;

    public List<GDECarData> cars = new List<GDECarData>();
    public List<CarPreviewButton> carButtons = new List<CarPreviewButton>();
    public ItemListCtrl paintList;
    public ItemListCtrl wheelList;
    public ItemListCtrl boardList;
    public UnlockTypePanel carUnlockPanel;

    public GarageState nowState = GarageState.Overview;
    public List<CustomTypeConfig> customTypes = new List<CustomTypeConfig>();
    public GarageCamera garageCamera;

    /// <summary>
    /// Awake writes this field directly, skipping the setter, so nothing is saved and FreshCar does
    /// not run before Start.
    /// </summary>
    int _nowCar;
    /// <summary>
    /// Any car may be shown, but only an unlocked one is saved as the player's car.
    /// </summary>
    public int nowCar
    {
        get { return _nowCar; }
        set
        {
            // Clamp keeps the index in range: with 5 cars, 7 becomes 4 and -1 becomes 0.
            _nowCar = Mathf.Clamp(value, 0, cars.Count - 1);
            if (GetNowCar().isunlock)
            {
                // The car is saved by its key, not its index.
                Main.Sington().GetUserData().nowcar = GetNowCar().Key;
            }
            FreshCar();
        }
    }

    void Awake()
    {
        garage = this;
        cars = GDEDataExtensions.GetDataList<GDECarData>();
        // Max turns a negative index into 0, the first car.
        _nowCar = Mathf.Max(0, GDEDataExtensions.GetElementIndex(cars, Main.Sington().GetUserData().nowcar));
        // Buttons get their data here, before their Start loads the icon.
        for (int i = 0; i < carButtons.Count && i < cars.Count; i++)
        {
            carButtons[i].garage = this;
            carButtons[i].number = i;
            carButtons[i].LoadData(cars[i]);
        }
    }

    void Start()
    {
        // NotificationCenter calls methods named like these messages, so renaming ChangeColor,
        // ChangeWheel or FreashPage breaks the link.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");
        CustomTypeConfig.ChangeToState(customTypes, nowState);
        FreshCar();
        if (initWidgets)
        {
            // Cleared before the push so a later garage load does not open the widget again.
            initWidgets = false;
            WidgetManager.Instance.Push(initWidgetType, true, true, false, false, true);
        }
        if (NeedFirstPurchaseTip())
        {
            WidgetManager.Instance.Push(WidgetName.FirstPurchaseTipPanel, true, true, false, false, true);
        }
    }

    void OnDestroy()
    {
        if (garage == this)
        {
            garage = null;
        }
    }

    public static bool NeedFirstPurchaseTip()
    {
        return FirstPurchaseSingleton.instance.NeedRewardTip();
    }

    public GDECarData GetNowCar()
    {
        return cars[nowCar];
    }

    public GDECarData GetCarData(string carName)
    {
        return GDEDataExtensions.TryGetCustom(cars, carName);
    }

    public void ChangeCarByLevelSelect(int index)
    {
        nowCar = index;
    }

    /// <summary>
    /// Shows the car on show among the garage's cars, and fills its menus and unlock panel.
    /// </summary>
    public void FreshCar()
    {
        GDECarData car = GetNowCar();
        // Passing true includes inactive buses, so a hidden bus can be switched back on; only the
        // bus whose CarName equals the car key stays active.
        foreach (PartyBus bus in GetComponentsInChildren<PartyBus>(true))
        {
            UnlockTypePanel.ToggleOjectActive(bus.gameObject, bus.CarName == car.Key);
        }
        // Each menu is optional and is rebuilt from the car's own item list.
        if (paintList != null) paintList.CreatList(car.paint_list);
        if (wheelList != null) wheelList.CreatList(car.wheel_list);
        if (boardList != null) boardList.CreatList(car.borad_list);
        if (carUnlockPanel != null)
        {
            // UnlockCarSuccess is handed over as the callback for a finished unlock.
            carUnlockPanel.SetUnlockData(car, UnlockCarSuccess);
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
    }

    void UnlockCarSuccess()
    {
        // The isunlock setter saves the unlock; FreashPage then reloads every button and the shown
        // car.
        GetNowCar().isunlock = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");
        FreashPage();
    }

    public void FreashPage()
    {
        for (int i = 0; i < carButtons.Count && i < cars.Count; i++)
        {
            carButtons[i].LoadData(cars[i]);
        }
        FreshCar();
    }

    /// <summary>
    /// Leaving a custom menu puts the saved look back; entering one shows its preview.
    /// </summary>
    public void ChangeState(GarageState state)
    {
        // The old state's refresh message goes out before nowState changes, so its listeners
        // restore the saved look.
        CustomTypeConfig preConfig = CustomTypeConfig.GetCustomConfig(customTypes, nowState);
        if (preConfig != null && !string.IsNullOrEmpty(preConfig.refreshDataMessage))
        {
            NotificationCenter.DefaultCenter.PostNotification(this, preConfig.refreshDataMessage);
        }
        nowState = state;
        CustomTypeConfig.ChangeToState(customTypes, state);
        if (garageCamera != null)
        {
            garageCamera.TweenTo(state);
        }
        // The new state's temp message is posted after camera and menus switch.
        CustomTypeConfig config = CustomTypeConfig.GetCustomConfig(customTypes, state);
        if (config != null && !string.IsNullOrEmpty(config.refreshTempDataMessage))
        {
            NotificationCenter.DefaultCenter.PostNotification(this, config.refreshTempDataMessage);
        }
    }

    void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender must be an ItemBuyButton, or the cast throws.
        GDEItemData item = ((ItemBuyButton)note.sender).data;
        // The temp slot always takes the item for preview; the saved slot takes it only when the
        // item is unlocked, so a locked paint is shown but not kept.
        GetNowCar().temppaint = item;
        if (item.isunlock)
        {
            GetNowCar().nowpaint = item;
        }
        ChangeDataEffect();
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface_Temp_Color");
    }

    void ChangeWheel(NotificationCenter.Notification note)
    {
        GDEItemData item = ((ItemBuyButton)note.sender).data;
        GetNowCar().tempwheel = item;
        if (item.isunlock)
        {
            GetNowCar().nowwheel = item;
        }
        ChangeDataEffect();
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface_Temp_Wheel");
    }

    void ChangeDataEffect()
    {
        // The sound depends on the current menu state and is skipped when none is set.
        CustomTypeConfig config = CustomTypeConfig.GetCustomConfig(customTypes, nowState);
        if (config != null && !string.IsNullOrEmpty(config.changeDataSoundEffect))
        {
            MasterAudio.PlaySound(config.changeDataSoundEffect);
        }
    }
}
