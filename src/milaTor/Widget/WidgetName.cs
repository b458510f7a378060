/*
 * Names the UI widgets with fixed numbers from 0 to 25, one number per member.
 */
using UITween_BRAVONIA;
using UnityEngine;

namespace milaTor.Widget
{
    public enum WidgetName
    {
        /// <summary>
        /// None is 0, so a WidgetName field that is never assigned reads as None.
        /// </summary>
        None = 0,
        TopBar = 1,
        ShopPanle = 2,
        SettingPanel = 3,
        DailyPanel = 4,
        LevelSelectPanel = 5,
        FirstPurchasePanel = 6,
        FirstPurchaseTipPanel = 7,
        StuntPanel = 8,
        SubmitPanel = 9,
        HighScorePanel = 10,
        GeneraLeaderBoardPanel = 11,
        ModesSelectPanel = 12,
        DialogPanel = 13,
        AchievementPanel = 14,
        ScenePanel = 15,
        SpinPrizeWheelPanel = 16,
        OutletsPanel = 17,
        OutletsTipPanel = 18,
        PurchaseRemoveAdPanel = 19,
        PurchaseRemoveAdTipPanel = 20,
        PhotoPanel = 21,
        NewsPanel = 22,
        SpecialOfferScroll=23,
        CompositeShops = 24,
        /// <summary>
        /// Every value is written out, so adding a member anywhere leaves the existing numbers
        /// unchanged; a new member needs an unused number.
        /// </summary>
        InfoContact = 25
    }
}
