/*
 * Tests for the garage scene. GarageTest resets the SDK test flags and the message queue,
 * registers the host's scenes, loads "Garage" and waits two frames, then hands each test the
 * scene's Garage. Its helpers find objects by name or by child path and press buttons, stepping
 * one frame per click. GarageTests checks car previews against the saved car, the unlock panel's
 * prices and scale-in, the custom menus and camera moves, level-based car stats, and which car
 * menu entry is marked selected.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Starts in the garage scene that the host builds.</summary>
    public abstract class GarageTest : GameTest
    {
        /// <summary>
        /// Taken from the static Garage.garage once the constructor has let two frames pass after
        /// loading the scene.
        /// </summary>
        protected Garage garage;

        protected GarageTest()
        {
            // Reward ads report not ready and the next bill fails, so no test gets an ad or a
            // purchase unless it sets these flags itself.
            SDKManager.Instance().TestSetRewardAdReady(false);
            SDKManager.Instance().TestPayNextBill(false);
            // Messages queued by an earlier test are dropped, so InfoShown reflects only this
            // test.
            InfoWindowsCtrl.infos.Clear();
            Host.GameScenes.Register();
            SceneManager.LoadScene("Garage");
            // SceneManager.LoadScene finishes on the next frame, so frames are stepped before the
            // scene's objects are read.
            Player.Step();
            Player.Step();
            garage = Garage.garage;
        }

        protected static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

        protected static T Find<T>(string name) where T : Component
        {
            // First throws if no loaded component of type T has exactly that name, and
            // FindObjectsOfType without arguments skips inactive objects.
            return Object.FindObjectsOfType<T>().First(c => c.name == name);
        }

        protected static GameObject Child(Component parent, string path)
        {
            // An empty path means the parent itself. An unknown path throws, because
            // Transform.Find returns null.
            return path == "" ? parent.gameObject : parent.transform.Find(path).gameObject;
        }

        protected static void Click(Component parent, string path)
        {
            // Invoking onClick calls the listeners directly, without raycasts or interactable
            // checks. One frame is then stepped so their effects settle.
            Child(parent, path).GetComponent<Button>().onClick.Invoke();
            Player.Step();
        }

        /// <summary>The message window's text, or null while it is closed.</summary>
        protected static string InfoShown()
        {
            var info = Object.FindObjectOfType<InfoWindowsCtrl>();
            // Expects an InfoWindowsCtrl to be loaded. Its text is returned only while its window
            // object is active.
            return info.window.activeSelf ? info.infoText.text : null;
        }
    }

    public class GarageTests : GarageTest
    {
        [Fact]
        public void PickingALockedCarShowsItAndItsPricesButKeepsTheSavedCar()
        {
            var panel = garage.carUnlockPanel;

            Click(garage, "CarButton_car2");

            // Picking car2 previews it: GetNowCar and the shown model switch to car2, while the
            // saved nowcar stays car1.
            Assert.Equal("car2", garage.GetNowCar().Key);
            Assert.True(Child(garage, "car2").activeSelf);
            Assert.False(Child(garage, "car1").activeSelf);
            Assert.Equal("car1", User.nowcar);
            // The roots are in the order coin, dollar, gold, token key, gift, watch. The locked
            // car is offered through the first four only.
            Assert.Equal(new[] { true, true, true, true, false, false }, new[] { panel.coinUnlockRoot, panel.dollarUnlockRoot, panel.goldUnlockRoot, panel.tokenKeyUnlockRoot, panel.giftUnlockRoot, panel.watchUnlockRoot }.Select(g => g.activeInHierarchy));
            Assert.Equal(new[] { "30000", "50", "30" }, new[] { panel.coinPriceText, panel.goldPriceText, panel.tokenKeyPriceText }.Select(t => t.text));
            Assert.Equal("$ 1.99", panel.dollarPrice.text);
            Assert.True(Child(garage, "CarButton_car2/Choosed").activeSelf);
            Assert.False(Child(garage, "CarButton_car1/Choosed").activeSelf);
            // The unlock options scale in from below 1 and reach exactly Vector3.one within a
            // second.
            Assert.True(panel.unlockTypesRoot.transform.localScale.x < 1f);
            Player.Run(1);
            Assert.Equal(Vector3.one, panel.unlockTypesRoot.transform.localScale);

            // Going back to the owned car1 hides the unlock options and shows their mask instead.
            Click(garage, "CarButton_car1");
            Assert.True(Child(garage, "car1").activeSelf);
            Assert.True(panel.unlockTypeMaskRoot.activeSelf);
            Assert.False(panel.unlockTypesRoot.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ACustomMenuShowsItsListAndMovesTheCameraThere()
        {
            var camera = garage.garageCamera;
            // Half a second lets the opening settle. No custom list is open by default.
            Player.Run(0.5f);
            Assert.Equal(new[] { false, false, false }, new[] { garage.paintList, garage.wheelList, garage.boardList }.Select(l => l.gameObject.activeSelf));
            Click(garage, "PaintCustomButton/PaintCustomClick");
            Player.Run(1);

            Assert.True(garage.paintList.gameObject.activeSelf);
            Assert.False(garage.wheelList.gameObject.activeSelf);
            Assert.False(garage.boardList.gameObject.activeSelf);
            Assert.True(Child(garage, "PaintCustomButton/SelectedImage").activeSelf);
            Assert.False(Child(garage, "WheelCustomButton/SelectedImage").activeSelf);
            // In the paint view the camera sits at (0, 1, -4) in its rig, the rig is turned to 30
            // degrees (checked to one decimal), and floor auto rotation is off.
            Assert.Equal(new Vector3(0, 1, -4), camera.cameraControl.cameraTransform.localPosition);
            Assert.Equal(30f, camera.cameraControl.transform.localEulerAngles.y, 1);
            Assert.False(camera.autoRotationFloor.enabled);
            Assert.Equal(3, garage.paintList.list.Count);

            // Overview closes the list and restarts the floor's auto rotation, whose angle then
            // grows over the next two seconds.
            Click(garage, "OverviewButton/OverviewClick");
            Player.Run(1);
            Assert.False(garage.paintList.gameObject.activeSelf);
            Assert.True(camera.autoRotationFloor.enabled);
            float floor = camera.autoRotationFloor.transform.localEulerAngles.y;
            Player.Run(2);
            Assert.True(camera.autoRotationFloor.transform.localEulerAngles.y > floor);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(0, 18f, 30f)]
        [InlineData(3, 24f, 33f)]
        public void TheCarOnShowTakesItsPaintAndLevelSpeed(int level, float maxSpeed, float steer)
        {
            // The first car's level is set and the refresh notification is posted, so car1's
            // PartyBus takes the stats with no frame step. Level 0 gives 18 max speed and 30
            // steer, and level 3 gives 24 and 33. The paint color is the same in both rows.
            garage.cars[0].nowLevel = level;
            NotificationCenter.DefaultCenter.PostNotification(null, "FreashPartyBusSurface");

            var bus = Child(garage, "car1").GetComponent<PartyBus>();
            Assert.Equal(maxSpeed, bus.carControl.maxspeed);
            Assert.Equal(steer, bus.carControl.steerAngle);
            Assert.Equal(new Color(1, 0.85f, 0.1f, 1), bus.body.GetColor("_Color"));
        }

        [Fact]
        public void OnlyTheClickedCarMenuEntryShowsAsSelected()
        {
            // Clicking car1 and then car3 must leave only the third entry's Select image enabled,
            // so the earlier selection is cleared.
            Click(garage, "CarButton_car1");
            Click(garage, "CarButton_car3");

            Assert.Equal(new[] { false, false, true }, garage.carButtons.Select(b => Child(b, "CarMenu/Select").GetComponent<Image>().enabled));
        }
    }
}
