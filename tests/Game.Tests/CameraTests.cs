/*
 * Checks which named view the follow camera on CarParkGameRule shows as a spawned truck drives,
 * enters a zone, reverses or is taken over, and how the touch orbit turns and resets. Each test
 * starts with Drive, so the camera already follows the truck before any assertion. Zone triggers
 * are sent by SendMessage with the truck's ParkCube collider rather than made by physics contact.
 */
using CnControls;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraTests : GameTest
    {
        /// <summary>
        /// fit runs inside the factory given to Rig.Prefab, so a change such as an added camera
        /// override is already part of the truck that the level brings in. After 0.5 s of play, the
        /// first CarMachineCtrl found is returned.
        /// </summary>
        static CarMachineCtrl Drive(System.Action<CarMachineCtrl> fit = null)
        {
            var truck = Rig.Prefab(() =>
            {
                var car = Host.GameScenes.Car("Truck");
                if (fit != null) fit(car);
                return car;
            });
            Rig.Play(step => Rig.Bring(step, 4, truck), Rig.Wait);
            Player.Run(0.5f);
            return Object.FindObjectOfType<CarMachineCtrl>();
        }

        [Fact]
        public void TheCameraFollowsTheCarAndACameraZoneShowsItsViewWhileTheCarIsInside()
        {
            var truck = Drive();
            var follow = CarParkGameRule.single.followCamera;
            var zone = Host.GameScenes.Part<CameraTriggrt>("Zone");
            Player.Step();
            var marker = truck.transform.Find("ParkCube").GetComponent<Collider>();

            // Forward throttle for 2 s keeps the default CarBack view. The rig sits on the car,
            // and its AnchorPoint child holds the 10-unit back offset, which is compared to whole
            // units because the precision is 0.
            CnInputManager.SetAxis("Vertical", 1);
            Player.Run(2f);
            Assert.Equal("CarBack", follow.nowFollowData.name);
            Assert.Equal(truck.transform.position, follow.transform.position);
            Assert.Equal(-10f, follow.transform.Find("AnchorPoint").localPosition.z, 0);
            zone.SendMessage("OnTriggerEnter", marker);
            Assert.Equal("Cam2", follow.nowFollowData.name);
            // Exit must restore the view that was active before entry.
            zone.SendMessage("OnTriggerExit", marker);

            Assert.Equal("CarBack", follow.nowFollowData.name);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void AZoneThatTurnsBackByItselfRestoresTheViewAfterThreeSeconds()
        {
            var truck = Drive();
            var follow = CarParkGameRule.single.followCamera;
            var zone = Host.GameScenes.Part<CameraTriggrt>("Zone");
            // With autoBack set, no exit message is sent, and 3.1 s runs 0.1 s past the
            // three-second delay.
            zone.autoBack = true;
            Player.Step();

            zone.SendMessage("OnTriggerEnter", truck.transform.Find("ParkCube").GetComponent<Collider>());
            Assert.Equal("Cam2", follow.nowFollowData.name);
            Player.Run(3.1f);

            Assert.Equal("CarBack", follow.nowFollowData.name);
        }

        [Fact]
        public void APresetIsCopiedWhenChosenAndAnUnknownNameKeepsTheCurrentView()
        {
            Drive();
            var follow = CarParkGameRule.single.followCamera;

            // The stored Cam2 preset keeps distance 10 after the live data is set to 99, so
            // choosing a preset copies it. An unknown name leaves Cam2 showing.
            follow.ChangeCameraByName("Cam2");
            follow.nowFollowData.distance = 99;
            follow.ChangeCameraByName("NoSuchCamera");

            Assert.Equal("Cam2", follow.nowFollowData.name);
            Assert.Equal(10f, follow.ReturnCamera("Cam2").distance);
        }

        [Fact]
        public void AVehicleTakenOverBringsItsOwnCameraSettings()
        {
            // The override's CarBack data with distance 15 replaces the stored CarBack preset and
            // also becomes the live view.
            var truck = Drive(car => car.gameObject.AddComponent<OverrideLanvozaCamera>().cameraData = new SmoothFollowData { name = "CarBack", distance = 15 });

            var follow = CarParkGameRule.single.followCamera;
            Assert.Equal(15f, follow.ReturnCamera("CarBack").distance);
            Assert.Equal(15f, follow.nowFollowData.distance);
            Assert.Same(truck.transform, follow.target);
        }

        [Fact]
        public void AReturnToTheDrivingViewStaysAndReversingTurnsToTheRearViewUntilDrivingOn()
        {
            Drive();
            var follow = CarParkGameRule.single.followCamera;
            follow.ChangeCameraByName("FristCamera");
            Player.Run(3.5f);
            // Switching back with true as the second argument must keep CarBack for the next 2 s.
            follow.ChangeCameraByName("CarBack", true);
            Player.Run(2f);
            Assert.Equal("CarBack", follow.nowFollowData.name);

            // Full reverse for 2 s shows Reverse, and forward throttle for 3 s brings CarBack
            // back.
            CnInputManager.SetAxis("Vertical", -1);
            Player.Run(2f);
            Assert.Equal("Reverse", follow.nowFollowData.name);
            CnInputManager.SetAxis("Vertical", 1);
            Player.Run(3f);

            Assert.Equal("CarBack", follow.nowFollowData.name);
        }

        [Fact]
        public void TouchTurnsTheOrbitCameraWithinItsPitchLimitsAndAResetBringsItBack()
        {
            Drive();
            var orbit = CarParkGameRule.single.followCamera.GetComponent<InGameCameraTouchCtrl>();

            // A very large negative TY held for 2 s leaves the pitch at its 89 limit, while a
            // positive TX raises the yaw. Both inputs are zeroed before the asserts so that no
            // further turning is added.
            ETCInput.SetAxis("TY", -1000);
            ETCInput.SetAxis("TX", 100);
            Player.Run(2f);
            ETCInput.SetAxis("TY", 0);
            ETCInput.SetAxis("TX", 0);
            Assert.Equal(89f, orbit.angle.x);
            Assert.True(orbit.angle.y > 0);
            // ResetCamera, posted with no sender, returns the orbit within 0.1 s to pitch 2 and to
            // a yaw between -1 and 0.
            NotificationCenter.DefaultCenter.PostNotification(null, "ResetCamera");
            Player.Run(0.1f);

            Assert.Equal(2f, orbit.angle.x);
            Assert.InRange(orbit.angle.y, -1f, 0f);
            Assert.InRange(orbit.rotaCamera.eulerAngles.x, 0f, 2f);
        }
    }
}
