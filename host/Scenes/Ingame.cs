// The level being played: the rules, the HUD of each mode, the camera, and the prefabs the rules load.
using System.Collections.Generic;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// The camera rig is built first because the rule's followCamera, the arrow target and the
        /// level mark's world camera all refer to it; the rule comes next, and the canvas UI last
        /// because its buttons call methods on the rule.
        /// </summary>
        static partial void IngameCore()
        {
            var cam = new GameObject("CameraRig");
            cam.tag = "LanvozaCamera";
            var follow = cam.AddComponent<SmoothFollow>();
            follow.nowFollowData = new SmoothFollowData();
            follow.cameraList.Add(new SmoothFollowData { name = "CarBack" });
            // "Reverse" is the only preset with an offset, turned 180 about Y; SmoothFollowCarBack
            // uses it by that name for the cameras listed below it, "CarBack_Far" and "Cam2" being
            // added later by IngameVehicles.
            follow.cameraList.Add(new SmoothFollowData { name = "Reverse", angleOffset = new Vector3(0, 180, 0) });
            // IngameVehicles finds this child by the name "AnchorPoint" to hang the main camera
            // on, so the name must stay.
            Part("AnchorPoint", cam.transform);
            follow.nunRotate = Part("NunRotate", cam.transform).transform;
            follow.touchRotate = Part("TouchRotate", cam.transform).transform;
            // The touch camera sits under the non-rotating pivot and is tagged MainCamera.
            follow.touchCamera = Part<Camera>("Main Camera", follow.nunRotate);
            follow.touchCamera.tag = "MainCamera";
            cam.AddComponent<CarBackCameraDeal>();
            var rear = cam.AddComponent<SmoothFollowCarBack>();
            rear.cameraName = "Reverse";
            rear.useCameraList = new[] { "CarBack", "CarBack_Far", "Cam2" };
            cam.AddComponent<InGameCameraTouchCtrl>().rotaCamera = follow.touchRotate;

            var rule = new GameObject("CarParkGameRule").AddComponent<CarParkGameRule>();
            rule.followCamera = follow;
            rule.ingameMission = rule.gameObject.AddComponent<InGameMission>();
            rule.trafficSystem = Part<EasyTrafficSystem>("EasyTrafficSystem", null);
            // The traffic system starts with no car prefabs and an empty NPC list; IngameVehicles
            // fills the car prefabs.
            rule.trafficSystem.cars = new GameObject[0];
            rule.trafficSystem.npcList = new List<NpcCar>();
            rule.MusicList = new[] { "Highway", "Country" };
            rule.guidePointRewardRange = new Vector2(10, 20);
            rule.arrow = Part<MissionArrow>("MissionArrow", null);
            rule.arrow.arrowMat = new Material();
            // The arrow's target point is a child of the camera rig, so it moves with the camera.
            rule.arrow.target = Part("ArrowPoint", cam.transform).transform;

            var canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
            var ui = rule.uiCtrl = canvas.gameObject.AddComponent<CarParkUICtrl>();
            ui.gameRule = rule;
            ui.blackPanel = Part<Image>("BlackPanel", canvas);
            ui.infoText = Part<Text>("ShowInfo", canvas);
            // The info text's object gets a tween whose id matches the object's name; the level
            // tip below does the same.
            IgTween("ShowInfo", ui.infoText.gameObject);
            ui.levelTipText = Part<Text>("LevelTip", canvas).gameObject;
            IgTween("LevelTip", ui.levelTipText);
            ui.TipButton = IgButton("TipButton", canvas, rule.OnTipButtonClick).gameObject;
            ui.skipButton = IgButton("SkipButton", canvas, rule.SkipToFinishCareerMission).gameObject;

            var info = ui.missionInfoUI = Part("MissionInfo", canvas).AddComponent<MissionInfoUI>();
            info.gameObject.AddComponent<RectTransform>();
            info.SuccessImage = Part<Image>("Success", info.transform);
            info.FailImage = Part<Image>("Fail", info.transform);
            info.infoText = Part<Text>("Info", info.transform);

            var mark = ui.markShow = Part<ForkliftLevelMarkShow>("LevelMark", canvas);
            mark.worldViewCamera = follow.touchCamera;
            mark.itemRoot = Part("Item", mark.transform).transform;
            mark.showName = Part<Text>("Name", mark.itemRoot);
            mark.iconImage = Part<ImageSpriteSizeSetter>("Icon", mark.itemRoot);
            mark.iconImage.gameObject.AddComponent<Image>();

            var saveme = ui.savemePanel = Part<SavemePanel>("SavemePanel", canvas);
            saveme.secondClock = saveme.gameObject.AddComponent<SecondClock>();
            saveme.secondClock.secondText = Part<Text>("Seconds", saveme.transform);
            // The saveme panel reuses UnlockTypePanel with only coin and watch-ad ways to pay. The
            // coin price Text sits on the Coin button's own object, so that object also serves as
            // coinUnlockRoot.
            var unlock = saveme.unlockTypePanel = saveme.gameObject.AddComponent<UnlockTypePanel>();
            unlock.unLockItem = "savemeUnlock".TryGetCustom<GDEUnLockItemData>();
            unlock.coinPriceText = IgButton("Coin", saveme.transform, unlock.UnLockByCashBuy).gameObject.AddComponent<Text>();
            unlock.coinUnlockRoot = unlock.coinPriceText.gameObject;
            unlock.watchUnlockRoot = IgButton("WatchAd", saveme.transform, unlock.UnLockByWatchAd).gameObject;
            IgButton("Cancel", saveme.transform, saveme.CancelSaveme);

            // The career HUD is kept only in a local and reached through the mode list below,
            // unlike the forklift HUD, which is also stored on the UI controller.
            var career = IgHud<CareerModeInGameUI>("CareerModeUI", canvas, rule);
            career.gameRule = rule;
            career.missionInfoUI = info;
            career.infoText = ui.infoText;
            career.remainTime = Part<Text>("Time", career.transform);
            // Win and fail texts are parented under the win and fail groups IgHud creates, so they
            // appear with those groups.
            career.congratulations = Part<Text>("Congratulations", career.win.transform);
            IgTween("Congratulations", career.congratulations.gameObject);
            career.timeOut = Part<Text>("TimeOut", career.fail.transform);
            career.crashed = Part<Text>("Crashed", career.fail.transform);
            career.waveInfoText = Part<Text>("Wave", career.transform);
            career.itemMissionInfo = Part<Text>("Items", career.transform);
            var stars = Part<ShowUIStarsContr>("StarBar", career.transform);
            stars.carParkGameRule = rule;
            stars.startPoint = Part<RectTransform>("Start", stars.transform);
            stars.endPoint = Part<RectTransform>("End", stars.transform);
            // Three stars, each given a tween named after the star object.
            stars.Stars = new[] { Part<Image>("ShowStar1", stars.transform), Part<Image>("ShowStar2", stars.transform), Part<Image>("ShowStar3", stars.transform) };
            foreach (var star in stars.Stars) IgTween(star.name, star.gameObject);
            stars.timeFillImage = Part<Image>("Fill", stars.transform);
            stars.StarText = Part<Text>("StarTime", stars.transform);

            var forklift = ui.forkliftModeInGameUI = IgHud<ForkliftModeInGameUI>("ForkliftModeUI", canvas, rule);
            forklift.remainTime = Part<Text>("Time", forklift.transform);
            forklift.completeMissionNumber = Part<Text>("Boxes", forklift.transform);
            // IgTexts makes five texts per row, "Color1" to "Color5" and so on; the five box
            // rewards run from 100 to 300 in steps of 50.
            forklift.colors = IgTexts("Color", forklift.transform);
            forklift.colors_Times = IgTexts("ColorTime", forklift.transform);
            forklift.colors_Over = IgTexts("ColorOver", forklift.fail.transform);
            forklift.colors_money = IgTexts("ColorMoney", forklift.fail.transform);
            forklift.totalNumber_Over = Part<Text>("Total", forklift.fail.transform);
            forklift.rewardMoneyEachBox = new[] { 100, 150, 200, 250, 300 };

            var crane = IgHud<CraneModeInGameUI>("CraneModeUI", canvas, rule);
            crane.remainTime = Part<Text>("Time", crane.transform);
            crane.getNewCollection = Part<Text>("NewCollection", crane.win.transform);
            crane.collectionImage = Part<Image>("Collection", crane.win.transform);

            var plane = IgHud<PlaneModeInGameUI>("PlaneModeUI", canvas, rule);
            plane.remainTime = Part<Text>("Time", plane.transform);
            plane.checkPointNumber = Part<Text>("CheckPoints", plane.transform);
            plane.starPointNumber = Part<Text>("Stars", plane.transform);
            plane.speed = Part<Text>("Speed", plane.transform);
            plane.alttude = Part<Text>("Altitude", plane.transform);
            plane.middleTime = Part<Text>("MiddleTime", plane.transform);
            plane.checkPointNumber_Over = Part<Text>("CheckPoints", plane.fail.transform);
            plane.starNumber_Over = Part<Text>("Stars", plane.fail.transform);

            var small = IgHud<SmallCarModeInGameUI>("SmallCarModeUI", canvas, rule);
            small.remainTime = Part<Text>("Time", small.transform);
            small.completeMissionNumber = Part<Text>("Rings", small.transform);
            small.nowCheckPointNumber_Over = Part<Text>("Rings", small.fail.transform);
            small.bestCompleteMissionNumber_Over = Part<Text>("Best", small.fail.transform);

            var truck = IgHud<TruckModeInGameUI>("TruckModeUI", canvas, rule);
            truck.remainTime = Part<Text>("Time", truck.transform);
            truck.completeMissionNumber = Part<Text>("Distance", truck.transform);
            truck.nowDistance_Over = Part<Text>("Distance", truck.fail.transform);
            truck.TotalDistance_Over = Part<Text>("Total", truck.fail.transform);

            // Seven modes map to six HUDs: the forklift level and forklift career modes share the
            // career HUD.
            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftLevel, career);
            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftCareer, career);
            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftChallenge, forklift);
            IgMode(ui, GDEModeDataDataKeys.Mode_StoryLine, crane);
            IgMode(ui, GDEModeDataDataKeys.Mode_Plane, plane);
            IgMode(ui, GDEModeDataDataKeys.Mode_SmallCar, small);
            IgMode(ui, GDEModeDataDataKeys.Mode_Truck, truck);

            var anims = Part("RewardAnims", canvas).transform;
            var types = new List<FinalPosition.PositionType> { FinalPosition.PositionType.Money };
            // The loop steps the enum by value, so it covers every PositionType whose value lies
            // from Color1 to ColorTime5 in declaration order; Money is added first, outside the
            // range.
            for (var type = FinalPosition.PositionType.Color1; type <= FinalPosition.PositionType.ColorTime5; type++) types.Add(type);
            foreach (var type in types)
            {
                // Each animation object is named after its position type, with an Image icon and
                // an "Info" text.
                var anim = Part<GetRewardAnim>(type.ToString(), anims);
                anim.icons.Add(anim.gameObject.AddComponent<Image>());
                anim.infoText = Part<Text>("Info", anim.transform);
                rule.additionRewardAnimTypes.Add(new RewardAnimType { positionType = type, anim = anim });
            }

            var gift = Part<FlyRewards>("Gift", canvas);
            var demo = gift.gameObject.AddComponent<FlyRewardsDemo>();
            demo.FlyRewardsAciton = gift;
            // The claim dialog hangs under the canvas, not under the gift, and starts inactive.
            var dialog = gift.gameObject.AddComponent<FlyRewardControl>().dialogPanel_FlyReward = Part<LotteryItemClaimDialog>("GiftDialog", canvas);
            dialog.infoText = Part<Text>("Info", dialog.transform);
            IgButton("Claim", dialog.transform, dialog.OnClaim);
            dialog.gameObject.SetActive(false);
            gift.gameObject.AddComponent<Button>().onClick.AddListener(gift.InvokeRandomAction);

            var map = Part("MiniMap", canvas).AddComponent<MiniMap>();
            map.gameObject.AddComponent<RectTransform>();
            map.points = new List<MiniMapPoint>();
            map.limits = new Transform[4];
            // The map is 100 units wide: its top, bottom, left and right edges.
            var edges = new[] { Vector3.up, Vector3.down, Vector3.left, Vector3.right };
            // Each limit is 50 units from the map's centre: Limit0 at (0,50), Limit1 at (0,-50),
            // Limit2 at (-50,0), Limit3 at (50,0).
            for (int i = 0; i < 4; i++) (map.limits[i] = Part("Limit" + i, map.transform).transform).localPosition = edges[i] * 50;
            map.map = Part<RectTransform>("Map", map.transform);
            map.center = Part<RectTransform>("Center", map.transform);
            map.drager = map.gameObject.AddComponent<ScrollRect>();
            map.closePanel = Part("ClosePanel", map.transform);
            map.closeButton = Part<Button>("Close", map.closePanel.transform);
            // Opening the big map goes through the "Open" button; the close button sits inside the
            // close panel.
            map.openButton = IgButton("Open", map.transform, map.OpenBigMap).gameObject;
        }

        static partial void IngamePrefabs()
        {
            foreach (var tip in new[] { "Tip1", "Tip2", "Tip3" })
                Resources.Register(tip, () => new GameObject(tip).AddComponent<DelayDistroy>().gameObject);
            Resources.Register("LoadBar/ParkInfo", () =>
            {
                var bar = new GameObject("ParkInfo").AddComponent<ParkInfo>();
                // The load bar prefab is a ParkInfo with its "Bar" image child.
                bar.bar = Part<Image>("Bar", bar.transform);
                return bar.gameObject;
            });
        }

        /// <summary>
        /// Every mode HUD gets this same frame: pause button, skip button, and hidden pause, fail,
        /// win and preview groups wired to the rule. rule.uiCtrl must already be set, since the
        /// Start button below reads its ClosePreview and a null uiCtrl throws there.
        /// </summary>
        static T IgHud<T>(string name, Transform canvas, CarParkGameRule rule) where T : ModeInGameUI
        {
            var hud = Part(name, canvas).AddComponent<T>();
            var t = hud.transform;
            IgButton("PauseButton", t, rule.ShowPause);
            var skip = Part<SkipLevelButton>("SkipLevel", t);
            skip.gameObject.AddComponent<Button>().onClick.AddListener(skip.OnClick);
            hud.pause = Part("Pause", t, false);
            IgButton("Resume", hud.pause.transform, rule.HidePause);
            IgButton("Reset", hud.pause.transform, rule.OnReset);
            IgButton("Menu", hud.pause.transform, rule.OnMenu);
            hud.fail = Part("Fail", t, false);
            // The fail group repeats the pause group's Reset and Menu buttons under its own
            // parent, so the names do not clash.
            IgButton("Reset", hud.fail.transform, rule.OnReset);
            IgButton("Menu", hud.fail.transform, rule.OnMenu);
            hud.win = Part("Win", t, false);
            foreach (var id in new[] { "Star1", "Star2", "Star3", "winOver" }) IgTween(id, Part(id, hud.win.transform));
            // IgTween returns the tween, so the button row's transform comes straight from it.
            var buttons = IgTween("winOverButton", Part("WinOverButton", hud.win.transform)).transform;
            IgButton("Next", buttons, rule.OnNextLevel);
            IgButton("Garage", buttons, rule.OnGarage);
            // The level-select button also gets its own "ForceLevelSelect" tween.
            IgTween("ForceLevelSelect", IgButton("LevelSelect", buttons, rule.OnLevelSelect).gameObject);
            hud.additionResultReward = IgResult(hud.win.transform);
            hud.previewGameObject = Part("Preview", t, false);
            hud.previewTweenList = hud.previewGameObject.AddComponent<UITweenList>();
            // The preview lists the mission count, total reward and mission name, in that order.
            hud.previewInfoDetail = IgDetails(hud.previewGameObject.transform, ResultInfoDetailType.MissionCount, ResultInfoDetailType.TotalReward, ResultInfoDetailType.MissionName);
            IgButton("Start", hud.previewGameObject.transform, rule.uiCtrl.ClosePreview);
            return hud;
        }

        static AdditionResultReward IgResult(Transform win)
        {
            var result = Part<AdditionResultReward>("Result", win);
            // These ids must match the tween ids given to the Left and Right groups just below.
            result.leftTweenId = "ResultLeft";
            result.rightTweenId = "ResultRight";
            var left = IgTween("ResultLeft", Part("Left", result.transform));
            var right = IgTween("ResultRight", Part("Right", result.transform));
            result.tweenList = result.gameObject.AddComponent<UITweenList>();
            result.tweenList.tweens.AddRange(new[] { left, right });
            result.normalInfoDetail = IgDetails(left.transform, ResultInfoDetailType.StarReward, ResultInfoDetailType.TimeReward, ResultInfoDetailType.MissionCount, ResultInfoDetailType.MissionName);
            result.additionRewardInfoDetail = IgDetails(right.transform, ResultInfoDetailType.StarReward, ResultInfoDetailType.TimeReward);
            // Asking for a single type returns a one-item list, so [0] is that item; it joins the
            // other details already under the same group.
            result.normalTotalInfoDetail = IgDetails(left.transform, ResultInfoDetailType.TotalReward)[0];
            result.additionRewardTotalInfoDetail = IgDetails(right.transform, ResultInfoDetailType.TotalReward)[0];
            result.additionRewardResponse = result.gameObject.AddComponent<RewardResponses>();
            result.additionRewardResponse.rewardInfoDetail = result.normalTotalInfoDetail;
            var ad = Part<WatchAdWitchTwoStates_FlyReward>("DoubleReward", right.transform);
            ad.gameObject.AddComponent<Button>().onClick.AddListener(ad.OnClickWatchVideo);
            // Watching the ad grants the extra reward and then finishes, both with 0; "NoThanks"
            // only finishes.
            ad.OnReward.AddListener(() => result.GetAdditionReward(0));
            ad.OnReward.AddListener(() => result.Finish(0));
            // The ad button is listed to be hidden when no items are available.
            result.hideInNoAvaliableItems.Add(ad.gameObject);
            IgButton("NoThanks", right.transform, () => result.Finish(0));
            return result;
        }

        /// <summary>
        /// One detail per type, named after the type, each with Label, Count and Reward texts; the
        /// list keeps the order the types were given.
        /// </summary>
        static List<ResultInfoDetail> IgDetails(Transform parent, params ResultInfoDetailType[] types)
        {
            var details = new List<ResultInfoDetail>();
            foreach (var type in types)
            {
                var detail = Part<ResultInfoDetail>(type.ToString(), parent);
                detail.infoType = type;
                detail.labelInfo = Part<Text>("Label", detail.transform);
                detail.countInfo = Part<Text>("Count", detail.transform);
                detail.rewardInfo = Part<Text>("Reward", detail.transform);
                details.Add(detail);
            }
            return details;
        }

        static void IgMode(CarParkUICtrl ui, GDEModeDataDataKeys mode, ModeInGameUI hud)
        {
            // Each call adds one mode-to-HUD pairing; the same HUD may be added under several
            // modes.
            ui.modeInGameUIs.Add(new CarParkUICtrl.ModeInGameUIConfig { modeType = mode, modeUI = hud });
        }

        static Text[] IgTexts(string name, Transform parent)
        {
            // Always five texts, named with the suffixes 1 to 5.
            var texts = new Text[5];
            for (int i = 0; i < texts.Length; i++) texts[i] = Part<Text>(name + (i + 1), parent);
            return texts;
        }



        static Button IgButton(string name, Transform parent, UnityAction click)
        {
            var button = Part<Button>(name, parent);
            // The click is added as a listener to the Button Part returns; the button is returned
            // for callers that need its object.
            button.onClick.AddListener(click);
            return button;
        }

        static UITween IgTween(string id, GameObject go)
        {
            // The tween is returned so callers can keep it, chain its transform or add it to a
            // tween list.
            var tween = go.AddComponent<UITween>();
            tween.tweenId = id;
            return tween;
        }
    }
}
