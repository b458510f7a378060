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
        static partial void IngameCore()
        {
            var cam = new GameObject("CameraRig");
            cam.tag = "LanvozaCamera";
            var follow = cam.AddComponent<SmoothFollow>();
            follow.nowFollowData = new SmoothFollowData();
            follow.cameraList.Add(new SmoothFollowData { name = "CarBack" });
            IgNew("AnchorPoint", cam.transform);
            follow.nunRotate = IgNew("NunRotate", cam.transform).transform;
            follow.touchRotate = IgNew("TouchRotate", cam.transform).transform;
            follow.touchCamera = IgAdd<Camera>("Main Camera", follow.nunRotate);
            follow.touchCamera.tag = "MainCamera";
            cam.AddComponent<CarBackCameraDeal>();

            var rule = new GameObject("CarParkGameRule").AddComponent<CarParkGameRule>();
            rule.followCamera = follow;
            rule.ingameMission = rule.gameObject.AddComponent<InGameMission>();
            rule.trafficSystem = IgAdd<EasyTrafficSystem>("EasyTrafficSystem", null);
            rule.trafficSystem.roads = new FluffyUnderware.Curvy.CurvySpline[0];
            rule.trafficSystem.cars = new GameObject[0];
            rule.trafficSystem.npcList = new List<NpcCar>();
            rule.MusicList = new string[0];
            rule.guidePointRewardRange = new Vector2(10, 20);
            rule.arrow = IgAdd<MissionArrow>("MissionArrow", null);
            rule.arrow.arrowMat = new Material();
            rule.arrow.target = IgNew("ArrowPoint", cam.transform).transform;

            var canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
            var ui = rule.uiCtrl = canvas.gameObject.AddComponent<CarParkUICtrl>();
            ui.gameRule = rule;
            ui.blackPanel = IgAdd<Image>("BlackPanel", canvas);
            ui.infoText = IgAdd<Text>("ShowInfo", canvas);
            IgTween("ShowInfo", ui.infoText.gameObject);
            ui.levelTipText = IgAdd<Text>("LevelTip", canvas).gameObject;
            IgTween("LevelTip", ui.levelTipText);
            ui.TipButton = IgButton("TipButton", canvas, rule.OnTipButtonClick).gameObject;
            ui.skipButton = IgButton("SkipButton", canvas, rule.SkipToFinishCareerMission).gameObject;

            var info = ui.missionInfoUI = IgNew("MissionInfo", canvas).AddComponent<MissionInfoUI>();
            info.gameObject.AddComponent<RectTransform>();
            info.SuccessImage = IgAdd<Image>("Success", info.transform);
            info.FailImage = IgAdd<Image>("Fail", info.transform);
            info.infoText = IgAdd<Text>("Info", info.transform);

            var mark = ui.markShow = IgAdd<ForkliftLevelMarkShow>("LevelMark", canvas);
            mark.worldViewCamera = follow.touchCamera;
            mark.itemRoot = IgNew("Item", mark.transform).transform;
            mark.showName = IgAdd<Text>("Name", mark.itemRoot);
            mark.iconImage = IgAdd<ImageSpriteSizeSetter>("Icon", mark.itemRoot);
            mark.iconImage.gameObject.AddComponent<Image>();

            var saveme = ui.savemePanel = IgAdd<SavemePanel>("SavemePanel", canvas);
            saveme.secondClock = saveme.gameObject.AddComponent<SecondClock>();
            saveme.secondClock.secondText = IgAdd<Text>("Seconds", saveme.transform);
            var unlock = saveme.unlockTypePanel = saveme.gameObject.AddComponent<UnlockTypePanel>();
            unlock.unLockItem = "savemeUnlock".TryGetCustom<GDEUnLockItemData>();
            unlock.coinPriceText = IgButton("Coin", saveme.transform, unlock.UnLockByCashBuy).gameObject.AddComponent<Text>();
            unlock.coinUnlockRoot = unlock.coinPriceText.gameObject;
            unlock.watchUnlockRoot = IgButton("WatchAd", saveme.transform, unlock.UnLockByWatchAd).gameObject;
            IgButton("Cancel", saveme.transform, saveme.CancelSaveme);

            var career = IgHud<CareerModeInGameUI>("CareerModeUI", canvas, rule);
            career.gameRule = rule;
            career.missionInfoUI = info;
            career.infoText = ui.infoText;
            career.remainTime = IgAdd<Text>("Time", career.transform);
            career.congratulations = IgAdd<Text>("Congratulations", career.win.transform);
            IgTween("Congratulations", career.congratulations.gameObject);
            career.timeOut = IgAdd<Text>("TimeOut", career.fail.transform);
            career.crashed = IgAdd<Text>("Crashed", career.fail.transform);
            career.waveInfoText = IgAdd<Text>("Wave", career.transform);
            career.itemMissionInfo = IgAdd<Text>("Items", career.transform);
            var stars = IgAdd<ShowUIStarsContr>("StarBar", career.transform);
            stars.carParkGameRule = rule;
            stars.startPoint = IgAdd<RectTransform>("Start", stars.transform);
            stars.endPoint = IgAdd<RectTransform>("End", stars.transform);
            stars.Stars = new[] { IgAdd<Image>("ShowStar1", stars.transform), IgAdd<Image>("ShowStar2", stars.transform), IgAdd<Image>("ShowStar3", stars.transform) };
            foreach (var star in stars.Stars) IgTween(star.name, star.gameObject);
            stars.timeFillImage = IgAdd<Image>("Fill", stars.transform);
            stars.StarText = IgAdd<Text>("StarTime", stars.transform);

            var forklift = ui.forkliftModeInGameUI = IgHud<ForkliftModeInGameUI>("ForkliftModeUI", canvas, rule);
            forklift.remainTime = IgAdd<Text>("Time", forklift.transform);
            forklift.completeMissionNumber = IgAdd<Text>("Boxes", forklift.transform);
            forklift.colors = IgTexts("Color", forklift.transform);
            forklift.colors_Times = IgTexts("ColorTime", forklift.transform);
            forklift.colors_Over = IgTexts("ColorOver", forklift.fail.transform);
            forklift.colors_money = IgTexts("ColorMoney", forklift.fail.transform);
            forklift.totalNumber_Over = IgAdd<Text>("Total", forklift.fail.transform);
            forklift.rewardMoneyEachBox = new[] { 100, 150, 200, 250, 300 };

            var crane = IgHud<CraneModeInGameUI>("CraneModeUI", canvas, rule);
            crane.remainTime = IgAdd<Text>("Time", crane.transform);
            crane.getNewCollection = IgAdd<Text>("NewCollection", crane.win.transform);
            crane.collectionImage = IgAdd<Image>("Collection", crane.win.transform);

            var plane = IgHud<PlaneModeInGameUI>("PlaneModeUI", canvas, rule);
            plane.remainTime = IgAdd<Text>("Time", plane.transform);
            plane.checkPointNumber = IgAdd<Text>("CheckPoints", plane.transform);
            plane.starPointNumber = IgAdd<Text>("Stars", plane.transform);
            plane.speed = IgAdd<Text>("Speed", plane.transform);
            plane.alttude = IgAdd<Text>("Altitude", plane.transform);
            plane.middleTime = IgAdd<Text>("MiddleTime", plane.transform);
            plane.checkPointNumber_Over = IgAdd<Text>("CheckPoints", plane.fail.transform);
            plane.starNumber_Over = IgAdd<Text>("Stars", plane.fail.transform);

            var small = IgHud<SmallCarModeInGameUI>("SmallCarModeUI", canvas, rule);
            small.remainTime = IgAdd<Text>("Time", small.transform);
            small.completeMissionNumber = IgAdd<Text>("Rings", small.transform);
            small.nowCheckPointNumber_Over = IgAdd<Text>("Rings", small.fail.transform);
            small.bestCompleteMissionNumber_Over = IgAdd<Text>("Best", small.fail.transform);

            var truck = IgHud<TruckModeInGameUI>("TruckModeUI", canvas, rule);
            truck.remainTime = IgAdd<Text>("Time", truck.transform);
            truck.completeMissionNumber = IgAdd<Text>("Distance", truck.transform);
            truck.nowDistance_Over = IgAdd<Text>("Distance", truck.fail.transform);
            truck.TotalDistance_Over = IgAdd<Text>("Total", truck.fail.transform);

            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftLevel, career);
            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftCareer, career);
            IgMode(ui, GDEModeDataDataKeys.Mode_ForkliftChallenge, forklift);
            IgMode(ui, GDEModeDataDataKeys.Mode_StoryLine, crane);
            IgMode(ui, GDEModeDataDataKeys.Mode_Plane, plane);
            IgMode(ui, GDEModeDataDataKeys.Mode_SmallCar, small);
            IgMode(ui, GDEModeDataDataKeys.Mode_Truck, truck);

            var anims = IgNew("RewardAnims", canvas).transform;
            var types = new List<FinalPosition.PositionType> { FinalPosition.PositionType.Money };
            for (var type = FinalPosition.PositionType.Color1; type <= FinalPosition.PositionType.ColorTime5; type++) types.Add(type);
            foreach (var type in types)
            {
                var anim = IgAdd<GetRewardAnim>(type.ToString(), anims);
                anim.icons.Add(anim.gameObject.AddComponent<Image>());
                anim.infoText = IgAdd<Text>("Info", anim.transform);
                rule.additionRewardAnimTypes.Add(new RewardAnimType { positionType = type, anim = anim });
            }

            var gift = IgAdd<FlyRewards>("Gift", canvas);
            var demo = gift.gameObject.AddComponent<FlyRewardsDemo>();
            demo.FlyRewardsAciton = gift;
            var dialog = gift.gameObject.AddComponent<FlyRewardControl>().dialogPanel_FlyReward = IgAdd<LotteryItemClaimDialog>("GiftDialog", canvas);
            dialog.infoText = IgAdd<Text>("Info", dialog.transform);
            IgButton("Claim", dialog.transform, dialog.OnClaim);
            dialog.gameObject.SetActive(false);
            gift.gameObject.AddComponent<Button>().onClick.AddListener(gift.InvokeRandomAction);

            var map = IgNew("MiniMap", canvas).AddComponent<MiniMap>();
            map.gameObject.AddComponent<RectTransform>();
            map.points = new List<MiniMapPoint>();
            map.limits = new Transform[4];
            for (int i = 0; i < 4; i++) map.limits[i] = IgNew("Limit" + i, map.transform).transform;
            map.map = IgAdd<RectTransform>("Map", map.transform);
            map.center = IgAdd<RectTransform>("Center", map.transform);
            map.drager = map.gameObject.AddComponent<ScrollRect>();
            map.closePanel = IgNew("ClosePanel", map.transform);
            map.closeButton = IgAdd<Button>("Close", map.closePanel.transform);
            map.openButton = IgButton("Open", map.transform, map.OpenBigMap).gameObject;
        }

        static partial void IngamePrefabs()
        {
            foreach (var tip in new[] { "Tip1", "Tip2", "Tip3" })
                Resources.Register(tip, () => new GameObject(tip).AddComponent<DelayDistroy>().gameObject);
            Resources.Register("LoadBar/ParkInfo", () =>
            {
                var bar = new GameObject("ParkInfo").AddComponent<ParkInfo>();
                bar.bar = IgAdd<Image>("Bar", bar.transform);
                return bar.gameObject;
            });
        }

        static T IgHud<T>(string name, Transform canvas, CarParkGameRule rule) where T : ModeInGameUI
        {
            var hud = IgNew(name, canvas).AddComponent<T>();
            var t = hud.transform;
            IgButton("PauseButton", t, rule.ShowPause);
            hud.pause = IgNew("Pause", t, false);
            IgButton("Resume", hud.pause.transform, rule.HidePause);
            IgButton("Reset", hud.pause.transform, rule.OnReset);
            IgButton("Menu", hud.pause.transform, rule.OnMenu);
            hud.fail = IgNew("Fail", t, false);
            IgButton("Reset", hud.fail.transform, rule.OnReset);
            IgButton("Menu", hud.fail.transform, rule.OnMenu);
            hud.win = IgNew("Win", t, false);
            foreach (var id in new[] { "Star1", "Star2", "Star3", "winOver" }) IgTween(id, IgNew(id, hud.win.transform));
            var buttons = IgTween("winOverButton", IgNew("WinOverButton", hud.win.transform)).transform;
            IgButton("Next", buttons, rule.OnNextLevel);
            IgButton("Garage", buttons, rule.OnGarage);
            IgTween("ForceLevelSelect", IgButton("LevelSelect", buttons, rule.OnLevelSelect).gameObject);
            hud.additionResultReward = IgResult(hud.win.transform);
            hud.previewGameObject = IgNew("Preview", t, false);
            hud.previewTweenList = hud.previewGameObject.AddComponent<UITweenList>();
            hud.previewInfoDetail = IgDetails(hud.previewGameObject.transform, ResultInfoDetailType.MissionCount, ResultInfoDetailType.TotalReward, ResultInfoDetailType.MissionName);
            IgButton("Start", hud.previewGameObject.transform, rule.uiCtrl.ClosePreview);
            return hud;
        }

        static AdditionResultReward IgResult(Transform win)
        {
            var result = IgAdd<AdditionResultReward>("Result", win);
            result.leftTweenId = "ResultLeft";
            result.rightTweenId = "ResultRight";
            var left = IgTween("ResultLeft", IgNew("Left", result.transform));
            var right = IgTween("ResultRight", IgNew("Right", result.transform));
            result.tweenList = result.gameObject.AddComponent<UITweenList>();
            result.tweenList.tweens.AddRange(new[] { left, right });
            result.normalInfoDetail = IgDetails(left.transform, ResultInfoDetailType.StarReward, ResultInfoDetailType.TimeReward, ResultInfoDetailType.MissionCount, ResultInfoDetailType.MissionName);
            result.additionRewardInfoDetail = IgDetails(right.transform, ResultInfoDetailType.StarReward, ResultInfoDetailType.TimeReward);
            result.normalTotalInfoDetail = IgDetails(left.transform, ResultInfoDetailType.TotalReward)[0];
            result.additionRewardTotalInfoDetail = IgDetails(right.transform, ResultInfoDetailType.TotalReward)[0];
            result.additionRewardResponse = result.gameObject.AddComponent<RewardResponses>();
            result.additionRewardResponse.rewardInfoDetail = result.normalTotalInfoDetail;
            var ad = IgAdd<WatchAdWitchTwoStates_FlyReward>("DoubleReward", right.transform);
            ad.gameObject.AddComponent<Button>().onClick.AddListener(ad.OnClickWatchVideo);
            ad.OnReward.AddListener(() => result.GetAdditionReward(0));
            ad.OnReward.AddListener(() => result.Finish(0));
            result.hideInNoAvaliableItems.Add(ad.gameObject);
            IgButton("NoThanks", right.transform, () => result.Finish(0));
            return result;
        }

        static List<ResultInfoDetail> IgDetails(Transform parent, params ResultInfoDetailType[] types)
        {
            var details = new List<ResultInfoDetail>();
            foreach (var type in types)
            {
                var detail = IgAdd<ResultInfoDetail>(type.ToString(), parent);
                detail.infoType = type;
                detail.labelInfo = IgAdd<Text>("Label", detail.transform);
                detail.countInfo = IgAdd<Text>("Count", detail.transform);
                detail.rewardInfo = IgAdd<Text>("Reward", detail.transform);
                details.Add(detail);
            }
            return details;
        }

        static void IgMode(CarParkUICtrl ui, GDEModeDataDataKeys mode, ModeInGameUI hud)
        {
            ui.modeInGameUIs.Add(new CarParkUICtrl.ModeInGameUIConfig { modeType = mode, modeUI = hud });
        }

        static Text[] IgTexts(string name, Transform parent)
        {
            var texts = new Text[5];
            for (int i = 0; i < texts.Length; i++) texts[i] = IgAdd<Text>(name + (i + 1), parent);
            return texts;
        }

        static GameObject IgNew(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        static T IgAdd<T>(string name, Transform parent) where T : Component
        {
            return IgNew(name, parent).AddComponent<T>();
        }

        static Button IgButton(string name, Transform parent, UnityAction click)
        {
            var button = IgAdd<Button>(name, parent);
            button.onClick.AddListener(click);
            return button;
        }

        static UITween IgTween(string id, GameObject go)
        {
            var tween = go.AddComponent<UITween>();
            tween.tweenId = id;
            return tween;
        }
    }
}
