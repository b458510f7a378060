// The garage's mode and level select: the mode select canvas with its mode panels, the popup layer, and the level
// select, purchase popup and crane model prefabs.
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// Builds the garage's mode selection at the scene root: the canvas with one panel per
        /// mode, the crane model viewer and the level-and-scene panel under it, then SetModeUI as a
        /// separate root object.
        /// </summary>
        static partial void GarageModes()
        {
            Part<RectTransform>("FWindow", null);
            var canvas = Part<ModeSelectCanvas>("ModeSelectCanvas", null);
            Transform root = canvas.transform;
            // Click adds OnBack as the button's only listener.
            Click("Back", root, canvas.OnBack);

            var career = Part<CareerModePanel>("CareerModePanel", root);
            // TileMaker creates the panel's Map and Pager and returns the maker. Its out
            // parameters fill mapPanel and selectType1 in the same call. The tile the maker copies
            // is the object that Player.BuildAsset returns for the CareerTile factory.
            career.maker = TileMaker(career.transform, Player.BuildAsset(() => CareerTile().gameObject), out career.mapPanel, out career.selectType1);
            career.introInfo = Part<Text>("Intro", career.transform);

            var crane = Part<CraneModePanel>("CraneModePanel", root);
            crane.maker = TileMaker(crane.transform, Player.BuildAsset(() => CraneTile().gameObject), out crane.mapPanel, out crane.selectType1);
            crane.bgImage = crane.gameObject.AddComponent<Image>();
            crane.modeNameText = Part<Text>("ModeName", crane.transform);
            crane.priceText = Part<Text>("Price", crane.transform);
            crane.introInfo = Part<Text>("Intro", crane.transform);
            // Passing null to Click makes a button with no listener, so the Close button here does
            // nothing on its own.
            crane.closeButton = Click("Close", crane.transform, null);
            crane.leftButton = Click("Left", crane.transform, crane.OnLeft);
            crane.rightButton = Click("Right", crane.transform, crane.OnRight);
            Click("Buy", crane.transform, crane.OnClick);
            // This runs after every field of the panel is assigned. It is given the
            // Mode_ForkliftChallenge record from the Main singleton.
            crane.UpdateData(Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftChallenge));

            // The forklift panel is a CraneMode_Pro. Its tiles come from LevelTile, not from
            // CraneTile.
            var forklift = Part<CraneMode_Pro>("ForkliftModePanel", root);
            forklift.maker = TileMaker(forklift.transform, Player.BuildAsset(() => LevelTile().gameObject), out forklift.mapPanel, out forklift.selectType1);
            forklift.bgImage = forklift.gameObject.AddComponent<Image>();
            forklift.modeNameText = Part<Text>("ModeName", forklift.transform);
            forklift.introInfo = Part<Text>("Intro", forklift.transform);
            forklift.StarNumberFillImage = Part<Image>("StarFill", forklift.transform);
            forklift.starTipPanel = Part("StarTip", forklift.transform);
            // The lock info sits under the star tip panel. Each of its two star-number arrays
            // holds exactly one Text.
            forklift.freeModeLockInfo = Part<FreeModeLockInfo>("FreeModeLockInfo", forklift.starTipPanel.transform);
            forklift.freeModeLockInfo.destStarNumber = new[] { Part<Text>("DestStars", forklift.starTipPanel.transform) };
            forklift.freeModeLockInfo.nowStarNumber = new[] { Part<Text>("NowStars", forklift.starTipPanel.transform) };

            var endless = Part<EndlessMode>("EndlessMode", root);
            endless.bgImage = endless.gameObject.AddComponent<Image>();
            endless.modeNameText = Part<Text>("ModeName", endless.transform);
            endless.lockObj = Part("Lock", endless.transform);
            endless.priceText = Part<Text>("Price", endless.transform);
            endless.introInfo = Part<Text>("Intro", endless.transform);
            endless.tapToEnter = Part("TapToEnter", endless.transform);
            // The whole endless panel is the button, so a click anywhere on it calls OnClick.
            endless.gameObject.AddComponent<Button>().onClick.AddListener(endless.OnClick);
            // The endless panel is filled from the Mode_Plane record, after its fields are set.
            endless.UpdateData(Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_Plane));

            var models = Part<CraneModelShowPanel>("CraneModelShowPanel", root);
            models.modelSpace = Part("CraneModelPanel", models.transform).transform;
            models.modelSpace.gameObject.AddComponent<UITween>().tweenId = "CraneModelPanel";
            // The arrow buttons are stored as GameObjects, not as Buttons. Each calls the viewer's
            // OnLeft or OnRight.
            models.leftButton = Click("Left", models.transform, models.OnLeft).gameObject;
            models.rightButton = Click("Right", models.transform, models.OnRight).gameObject;
            Click("Show", models.transform, models.OnShow);

            var levelAndScene = Part<LevelAndScenePanelControl>("LevelAndScenePanel", root);
            levelAndScene.gameObject.AddComponent<UITween>().tweenId = "levelsesee";

            // SetModeUI has no parent, so it sits at the scene root beside the canvas and not
            // under it.
            var modeUi = Part<SetModeUI>("SetModeUI", null);
            modeUi.buyCarButton = Part("BuyCar", modeUi.transform);
            modeUi.paintButton = Part("Paint", modeUi.transform);
            modeUi.wheelButton = Part("Wheel", modeUi.transform);
            modeUi.itemPanel = Part("Items", modeUi.transform);
            modeUi.oneCarUpgrade = Part("OneCarUpgrade", modeUi.transform);
            // Only OneCarUpgrade starts hidden. The other parts of SetModeUI stay active.
            modeUi.oneCarUpgrade.SetActive(false);
            // CraneModeobj is an array holding a single object.
            modeUi.CraneModeobj = new[] { Part("CraneTools", modeUi.transform) };
        }

        /// <summary>
        /// Registers factories under the resource paths the game loads, so they can be built
        /// without asset files.
        /// </summary>
        static partial void ModePrefabs()
        {
            // An enum concatenated with a string gives its member name, so this path reads
            // "UIPrefab/LevelSelectPanel".
            Resources.Register("UIPrefab/" + WidgetName.LevelSelectPanel, LevelSelectPanel);
            Resources.Register("ModeBuyPop", () =>
            {
                // The popup is built on an object that has a RectTransform.
                var pop = Part<RectTransform>("ModeBuyPop", null).gameObject.AddComponent<ModeBuyPop>();
                pop.body = Part("Body", pop.transform).transform;
                pop.info = Part<Text>("Info", pop.body);
                // The Cash and RealMoney buttons carry their Text on the button object itself.
                // These Texts, not the buttons, are what the popup keeps.
                pop.cashText = Click("Cash", pop.body, pop.OnBuy).gameObject.AddComponent<Text>();
                pop.realMoneyText = Click("RealMoney", pop.body, pop.OnRealMoneyBuy).gameObject.AddComponent<Text>();
                Click("Close", pop.body, pop.Close);
                return pop.gameObject;
            });
            // This registers four paths, ConstructionCrane_Level1 to ConstructionCrane_Level4. The
            // factory ignores level, so each path builds the same CraneBox: a MeshRenderer with a
            // new material.
            for (int level = 1; level <= 4; level++)
            {
                Resources.Register("CraneBoxPrefab/ConstructionCrane_Level" + level, () =>
                {
                    var box = Part<MeshRenderer>("CraneBox", null);
                    box.sharedMaterial = new Material();
                    return box.gameObject;
                });
            }
        }

        /// <summary>The level select: a page of level tiles per car, pager, star total, level rewards and unlock-all offers.</summary>
        static GameObject LevelSelectPanel()
        {
            var select = Part<LevelSelect>("LevelSelectPanel", null);
            // The Widget component lets WidgetManager push this panel as a widget.
            select.gameObject.AddComponent<Widget>();
            Transform root = select.transform;
            select.mapPanel = Part<RectTransform>("Map", root);
            select.maker = Part<LevelListMaker>("Maker", root);
            select.maker.parent = select.mapPanel;
            // The maker copies the inactive LevelGroup page. That page in turn carries the
            // BuildAsset tile as its item prefab, so each page the maker makes is filled with
            // tiles.
            select.maker.prefab = LevelGroup(select, Player.BuildAsset(() => LevelTile())).gameObject;
            select.pageSelect = Part<PageSelectDragerTypes>("Pager", root);
            // The pager and the maker both work on the same Map.
            select.pageSelect.rectTransfrom = select.mapPanel;
            var points = Part<PagePoint1>("PagePoints", root);
            points.selector = select.pageSelect;
            // These two sprites are placeholders, known only by name.
            points.choosePoint = new Sprite { name = "Point" };
            points.noChoosePoint = new Sprite { name = "NoPoint" };
            select.Task1Text = Part<Text>("Task1", root);
            select.Task2Text = Part<Text>("Task2", root);
            select.Task3Text = Part<Text>("Task3", root);
            select.wetherImage = Part<Image>("Weather", root);
            // There are three weather sprites, in the order Sunny, Rain, Night.
            select.wetherSprites = new[] { new Sprite { name = "Sunny" }, new Sprite { name = "Rain" }, new Sprite { name = "Night" } };
            select.totalStarPropertys.Add(Part<PropertyDisplayer>("TotalStars", root));
            // Index 0 is the displayer added just above, as long as the list starts empty. Its
            // value Text is put on its own object.
            select.totalStarPropertys[0].valueText = select.totalStarPropertys[0].gameObject.AddComponent<Text>();

            select.levelReward = Part<LevelSelectRewardTypes>("LevelReward", root);
            var claim = Part<LotteryItemClaimDialog>("ClaimDialog", root);
            claim.iconImage = Part<Image>("Icon", claim.transform).gameObject.AddComponent<ImageSpriteSizeSetter>();
            claim.infoText = Part<Text>("Info", claim.transform);
            Click("Claim", claim.transform, claim.OnClaim);
            // The claim dialog starts hidden and belongs to the level reward part.
            claim.gameObject.SetActive(false);
            select.levelReward.claimDialog = claim;

            select.unlockAllCars = Part<UnlockAllItems_Cars>("UnlockAllCars", root);
            // All three unlock-all offers are built alike. Each differs only in the key of the
            // unlock record its panel gets.
            select.unlockAllCars.unlockPanel = UnlockAllPanel(select.unlockAllCars.transform, "unlockAllCars");
            select.unlockAllCarsAndLevels = Part<UnlockAllItems_CarsAndLevels>("UnlockAllCarsAndLevels", root);
            select.unlockAllCarsAndLevels.unlockPanel = UnlockAllPanel(select.unlockAllCarsAndLevels.transform, "unlockAllCarsAndLevels");
            select.unlockAllLevels = Part<UnlockAllItems_Levels>("UnlockAllLevels", root);
            select.unlockAllLevels.unlockPanel = UnlockAllPanel(select.unlockAllLevels.transform, "unlockAllLevels");
            // Close pops the top widget off WidgetManager's stack, passing true.
            Click("Close", root, () => WidgetManager.Instance.Pop(true));
            return select.gameObject;
        }

        static UnlockTypePanel UnlockAllPanel(Transform parent, string item)
        {
            var panel = UnlockPanel("UnlockPanel", parent);
            // The panel's unLockItem is the GDEUnLockItemData that TryGetCustom looks up for the
            // item key.
            panel.unLockItem = item.TryGetCustom<GDEUnLockItemData>();
            return panel;
        }

        /// <summary>The inactive page of one car that the level select copies: car icon, unlock panel, tile slots.</summary>
        static LevelIconGroup LevelGroup(LevelSelect select, LevelIcon tile)
        {
            // The group is parented to the level select itself, not to the Map, so the template
            // stays outside the pages the maker lays out.
            var group = Part<RectTransform>("LevelIconGroup", select.transform).gameObject.AddComponent<LevelIconGroup>();
            group.levelSelect = select;
            group.itemPrefab = tile;
            group.itemParent = Part("Items", group.transform).transform;
            group.positionParent = Part("Positions", group.transform).transform;
            // Three slots sit at local x 0, 200 and 400 (i times 200), all at y 0.
            for (int i = 0; i < 3; i++)
            {
                var slot = Part("Slot" + i, group.positionParent).transform;
                slot.localPosition = new Vector3(i * 200, 0, 0);
                group.itemPositions.Add(slot);
            }
            group.carIcon = Part<Image>("Car", group.transform).gameObject.AddComponent<ImageSpriteSizeSetter>();
            group.unlockVehiclePanel = UnlockPanel("UnlockVehicle", group.transform);
            group.selectStateItems.Add(Part("Selected", group.transform));
            group.unSelectStateItems.Add(Part("Unselected", group.transform));
            group.nextTargetLevelFlag = Part("NextTarget", group.transform);
            Click("Select", group.transform, group.SelectNowVehicle);
            // The group stays inactive, so it works only as the page that gets copied.
            group.gameObject.SetActive(false);
            return group;
        }

        /// <summary>A level tile: number, lock, three stars, reward items; clicking plays the level.</summary>
        static LevelIcon LevelTile()
        {
            var tile = Part<RectTransform>("LevelIcon", null).gameObject.AddComponent<LevelIcon>();
            // Each tile starts with an empty level record, which is filled in later.
            tile.data = new GDELevelDataData();
            tile.bgImage = tile.gameObject.AddComponent<Image>();
            tile.gameObject.AddComponent<Button>().onClick.AddListener(tile.OnClick);
            tile.levelText = Part<Text>("Level", tile.transform);
            tile.lockimage = Part("Lock", tile.transform);
            tile.starImage = Part("Stars", tile.transform);
            // The three star Images are children of the Stars object, so hiding Stars hides all
            // three.
            tile.starImages = new[] { Part<Image>("Star1", tile.starImage.transform), Part<Image>("Star2", tile.starImage.transform), Part<Image>("Star3", tile.starImage.transform) };
            tile.itemLayoutRoot = Part("Rewards", tile.transform);
            tile.rewardAvaliableFlag = Part("RewardAvailable", tile.transform);
            // A tile has one reward layout, with one icon and one info text.
            var layout = new ItemsLayout { layoutRoot = Part("Layout", tile.itemLayoutRoot.transform) };
            layout.iconImages.Add(Part<Image>("Icon", layout.layoutRoot.transform).gameObject.AddComponent<ImageSpriteSizeSetter>());
            layout.itemInfoTexts.Add(Part<Text>("Info", layout.layoutRoot.transform));
            tile.itemLayout.Add(layout);
            return tile;
        }

        static CareerModeIcon CareerTile()
        {
            var tile = Part<RectTransform>("CareerModeIcon", null).gameObject.AddComponent<CareerModeIcon>();
            tile.levelBG = tile.gameObject.AddComponent<Image>();
            tile.clickButton = tile.gameObject.AddComponent<Button>();
            tile.lockimage = Part("Lock", tile.transform);
            tile.levelText = Part<Text>("Level", tile.transform);
            tile.starImage = Part<Image>("Stars", tile.transform);
            // The career tile's three stars hang under its Stars Image.
            tile.Stars = new[] { Part<Image>("Star1", tile.starImage.transform), Part<Image>("Star2", tile.starImage.transform), Part<Image>("Star3", tile.starImage.transform) };
            tile.priceText = Part<Text>("Price", tile.transform);
            return tile;
        }

        static CraneModeIcon CraneTile()
        {
            var tile = Part<RectTransform>("CraneModeIcon", null).gameObject.AddComponent<CraneModeIcon>();
            tile.bgImage = tile.gameObject.AddComponent<Image>();
            tile.clickButton = tile.gameObject.AddComponent<Button>();
            // The chosen and normal background sprites are placeholders, known only by name.
            tile.choosedbgSprite = new Sprite { name = "Choosed" };
            tile.nomalbgSprite = new Sprite { name = "Normal" };
            tile.levelText = Part<Text>("Level", tile.transform);
            tile.lockimage = Part("Lock", tile.transform);
            tile.starImage = Part<Image>("Stars", tile.transform);
            tile.preViewImage = Part<Image>("Preview", tile.transform);
            return tile;
        }

        /// <summary>The map a mode panel lays its tiles on, paged six to a page.</summary>
        static LevelListMaker TileMaker(Transform panel, GameObject tile, out RectTransform map, out SelectType1 pager)
        {
            map = Part<RectTransform>("Map", panel);
            pager = Part<SelectType1>("Pager", panel);
            pager.content = map;
            var maker = Part<LevelListMaker>("Maker", panel);
            maker.prefab = tile;
            maker.parent = map;
            // Tiles are laid out 3 across and 2 down.
            maker.tileX = 3;
            maker.tileY = 2;
            return maker;
        }
    }
}
