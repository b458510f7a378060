// The garage scene's core: the garage with its cars, car buttons, custom menus, camera rig, car unlock panel and music.
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// Each name here yields one garage car, one preview button and one menu, added to
        /// garage.carButtons in this order; the same name becomes the car's PartyBus.CarName, and
        /// the button object is named "CarButton_" plus it.
        /// </summary>
        static readonly string[] GarageCars = { "car1", "car2", "car3" };

        /// <summary>
        /// The Garage part is built first because every later piece is parented under its transform
        /// and stored on its fields. The three item lists must exist before the custom types, since
        /// CustomType reads the UITween tweenId that ItemList puts on each list.
        /// </summary>
        static partial void GarageCore()
        {
            // GarageMain goes at the scene root (null parent), apart from the garage, and carries
            // BGMStayCtrl.
            Part<GarageMain>("GarageMain", null).gameObject.AddComponent<BGMStayCtrl>();
            var garage = Part<Garage>("Garage", null);
            Transform root = garage.transform;
            // The art that PartyBus loads without a type: a blank texture for each item of the store.
            foreach (var item in GDEDataExtensions.GetDataList<GDEItemData>()) Resources.Register("CarTex/" + item.resouce, new Texture2D { name = item.resouce });
            // One pass per car builds the car and then its button and menu, so the order of
            // garage.carButtons follows GarageCars.
            foreach (string car in GarageCars)
            {
                var control = Part<RCCCarControllerV2>(car, root);
                control.canControl = false;
                // The PartyBus is wired to the controller on the same object and given a body and
                // a wheel material of its own.
                var bus = control.gameObject.AddComponent<PartyBus>();
                bus.CarName = car;
                bus.carControl = control;
                // A new Material is made on each pass, so no two cars share a body or wheel
                // material object.
                bus.body = new Material();
                bus.wheel = new Material();

                var button = Part<CarPreviewButton>("CarButton_" + car, root);
                // The Image on the button object serves as carView and is reused as the menu's
                // carImg, so the button and its menu point at one picture.
                button.carView = button.gameObject.AddComponent<Image>();
                button.lockObj = Part("Lock", button.transform);
                button.choosedImage = Part<Image>("Choosed", button.transform);
                button.clickButton = button.gameObject.AddComponent<Button>();
                // A second listener for menu.click is added to this same onClick after the loop's
                // menu is built, so one click reaches both, the button's handler first.
                button.clickButton.onClick.AddListener(button.OnClick);
                garage.carButtons.Add(button);

                // Each car's menu hangs under its own button, so all menus share the name
                // "CarMenu" without clashing.
                var menu = Part<CarMenuShow>("CarMenu", button.transform);
                menu.selectImg = Part<Image>("Select", menu.transform);
                menu.carImg = button.carView;
                menu.unlockImg = Part<Image>("Unlock", menu.transform);
                button.clickButton.onClick.AddListener(menu.click);
            }
            // The three lists differ only in name, which is also their tween id, and in the item
            // type their template button gets.
            garage.paintList = ItemList("PaintList", root, ItemBuyButton.ItemType.paint);
            garage.wheelList = ItemList("WheelList", root, ItemBuyButton.ItemType.wheel);
            garage.boardList = ItemList("BoardList", root, ItemBuyButton.ItemType.board);
            // The unlock panel is made here because UnlockAnimate reads it and its
            // unlockTypesRoot.
            garage.carUnlockPanel = UnlockPanel("CarUnlockPanel", root);

            // Overview is built directly rather than through CustomType because it has no item
            // list, so its panel tween id and refresh messages stay unset.
            garage.customTypes.Add(new CustomTypeConfig { customType = GarageState.Overview, customButton = CustomButton(garage, GarageState.Overview) });
            garage.customTypes.Add(CustomType(garage, GarageState.PaintCustom, garage.paintList, "FreashPartyBusSurface_Temp_Color"));
            garage.customTypes.Add(CustomType(garage, GarageState.WheelCustom, garage.wheelList, "FreashPartyBusSurface_Temp_Wheel"));
            // Board customizing passes null, so it has no temporary refresh message, unlike paint
            // and wheel.
            garage.customTypes.Add(CustomType(garage, GarageState.BoardCustom, garage.boardList, null));
            garage.garageCamera = GarageCameraRig(root);

            var unlockAnimate = Part<UnlockAnimate>("UnlockAnimate", root);
            // The animated list holds the unlock panel itself and its Types root, the row of pay
            // buttons UnlockPanel builds.
            unlockAnimate.list = new[] { garage.carUnlockPanel.transform, garage.carUnlockPanel.unlockTypesRoot.transform };

            // The check points back at the garage and gets four marker children, one each for
            // paint, tyre, upgrade and car-purchase availability.
            var check = Part<GarageUnlockCheck>("GarageUnlockCheck", root);
            check.targetGarage = garage;
            check.paintUnlockAvailable = Part("PaintAvailable", check.transform);
            check.tyreUnlockAvailable = Part("TyreAvailable", check.transform);
            check.upgradeAvailable = Part("UpgradeAvailable", check.transform);
            check.buyCarAvailable = Part("BuyCarAvailable", check.transform);
        }

        /// <summary>A row of item buttons: the plane they go on and the inactive button they are copied from.</summary>
        static ItemListCtrl ItemList(string name, Transform parent, ItemBuyButton.ItemType type)
        {
            // The list's UITween takes the list's name as its tween id; CustomType later reads it
            // back from the component to tie a state to its panel.
            var list = Part<ItemListCtrl>(name, parent);
            list.gameObject.AddComponent<milaTor.Widget.UITween>().tweenId = name;
            list.plane = Part<RectTransform>("Plane", list.transform);
            var item = Part<ItemBuyButton>("Item", list.transform);
            // The item is left inactive, and only its copies (copyobj) take part in the list; its
            // Image doubles as paintColor and it carries its own Lock and Choosed images.
            item.gameObject.SetActive(false);
            item.type = type;
            item.paintColor = item.gameObject.AddComponent<Image>();
            item.clickButton = item.gameObject.AddComponent<Button>();
            item.carlock = Part<Image>("Lock", item.transform);
            item.choosedImage = Part<Image>("Choosed", item.transform);
            list.copyobj = item.gameObject;
            return list;
        }

        /// <summary>
        /// Object names come from the enum: GarageState.PaintCustom gives "PaintCustomButton" with
        /// a "PaintCustomClick" child.
        /// </summary>
        static ThreeStateButton CustomButton(Garage garage, GarageState state)
        {
            var button = Part<ThreeStateButton>(state + "Button", garage.transform);
            // The lambda captures this call's garage and state, so each button switches the garage
            // to its own state.
            button._button = Click(state + "Click", button.transform, () => garage.ChangeState(state));
            button.selectedObj = Part("SelectedImage", button.transform);
            return button;
        }

        static CustomTypeConfig CustomType(Garage garage, GarageState state, ItemListCtrl panel, string tempMessage)
        {
            // Every customized state shares the one refreshDataMessage; only the temporary message
            // differs per state.
            return new CustomTypeConfig
            {
                customType = state,
                customButton = CustomButton(garage, state),
                customPanelTweenId = panel.GetComponent<milaTor.Widget.UITween>().tweenId,
                refreshDataMessage = "FreashPartyBusSurface",
                refreshTempDataMessage = tempMessage,
            };
        }

        /// <summary>The camera rig, the turning floor and a marker pose per garage state.</summary>
        static GarageCamera GarageCameraRig(Transform parent)
        {
            var rig = Part<GarageCamera>("GarageCamera", parent);
            rig.cameraControl = Part<CameraTouchCtrl>("CameraRig", rig.transform);
            rig.cameraControl.cameraTransform = Part<Camera>("Camera", rig.cameraControl.transform).transform;
            rig.autoRotationFloor = Part<AutoRotation>("Floor", rig.transform);
            // Each pose holds three vectors: [0] the marker's local Euler angles, [1] the camera's
            // local position under the marker, [2] the floor's local Euler angles. For PaintCustom
            // the marker is pitched 15 and turned 30 degrees, the camera sits 1 up and 4 back in
            // marker space, and the floor is turned 20 degrees about Y.
            var poses = new Dictionary<GarageState, Vector3[]>
            {
                { GarageState.Overview, new[] { new Vector3(10, 0, 0), new Vector3(0, 1, -6), Vector3.zero } },
                { GarageState.PaintCustom, new[] { new Vector3(15, 30, 0), new Vector3(0, 1, -4), new Vector3(0, 20, 0) } },
                { GarageState.WheelCustom, new[] { new Vector3(5, 90, 0), new Vector3(0, 0.5f, -3), new Vector3(0, 90, 0) } },
                { GarageState.BoardCustom, new[] { new Vector3(5, 180, 0), new Vector3(0, 0.8f, -3.5f), new Vector3(0, 180, 0) } },
            };
            foreach (var pose in poses)
            {
                // Each state gets a marker named after it, for example "WheelCustomPose", with
                // "Camera" and "Floor" children that store the pose.
                var marker = Part(pose.Key + "Pose", rig.transform).transform;
                marker.localEulerAngles = pose.Value[0];
                var camera = Part("Camera", marker).transform;
                camera.localPosition = pose.Value[1];
                var floor = Part("Floor", marker).transform;
                floor.localEulerAngles = pose.Value[2];
                // Camera and floor auto-rotation are both on only for Overview; the three
                // customizing poses hold still.
                rig.cameraStateList.Add(new GarageCamera.CameraState
                {
                    state = pose.Key,
                    cameraParentInfo = marker,
                    cameraInfo = camera,
                    floorInfo = floor,
                    allowCameraAutoRotation = pose.Key == GarageState.Overview,
                    allowFloorAutoRotation = pose.Key == GarageState.Overview,
                });
            }
            return rig;
        }

        /// <summary>
        /// An unlock panel: a group per way to pay (root with its button and price, and the mask shown when the item is
        /// already unlocked).
        /// </summary>
        public static UnlockTypePanel UnlockPanel(string name, Transform parent)
        {
            // The "Types" root holds one clickable group per way to pay and "Masks" the matching
            // masks, so both rows can be shown or hidden as a whole.
            var panel = Part<UnlockTypePanel>(name, parent);
            panel.unlockTypesRoot = Part("Types", panel.transform);
            panel.unlockTypeMaskRoot = Part("Masks", panel.transform);
            Transform types = panel.unlockTypesRoot.transform, masks = panel.unlockTypeMaskRoot.transform;
            // Click wires each group to its UnLockBy handler on this panel; coin, dollar, gold and
            // token key also get a "Price" text, while watch-ad and gift have none.
            panel.coinUnlockRoot = Click("Coin", types, panel.UnLockByCashBuy).gameObject;
            // Each "Price" text sits under its own group, so the repeated name does not clash.
            panel.coinPriceText = Part<Text>("Price", panel.coinUnlockRoot.transform);
            panel.coinUnlockMaskRoot = Part("CoinMask", masks);
            panel.watchUnlockRoot = Click("WatchAd", types, panel.UnLockByWatchAd).gameObject;
            panel.watchUnlockMaskRoot = Part("WatchAdMask", masks);
            panel.dollarUnlockRoot = Click("Dollar", types, panel.UnLockByPurchassItem).gameObject;
            panel.dollarPrice = Part<Text>("Price", panel.dollarUnlockRoot.transform);
            panel.dollarUnlockMaskRoot = Part("DollarMask", masks);
            panel.giftUnlockRoot = Click("Gift", types, panel.UnLockByOnGift).gameObject;
            panel.giftUnlockMaskRoot = Part("GiftMask", masks);
            panel.goldUnlockRoot = Click("Gold", types, panel.UnLockByGoldBuy).gameObject;
            panel.goldPriceText = Part<Text>("Price", panel.goldUnlockRoot.transform);
            panel.goldUnlockMaskRoot = Part("GoldMask", masks);
            panel.tokenKeyUnlockRoot = Click("TokenKey", types, panel.UnLockByTokenKeyBuy).gameObject;
            panel.tokenKeyPriceText = Part<Text>("Price", panel.tokenKeyUnlockRoot.transform);
            panel.tokenKeyUnlockMaskRoot = Part("TokenKeyMask", masks);
            return panel;
        }
    }
}
