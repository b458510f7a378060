/*
 * Plays truck and plane levels made of many kinds of step and checks their effects in time order.
 * It covers the delay, door, camera change, animator view, notification, mission completion and
 * level win. It also checks a pre-put step that parents a crate to the nearest truck body or to
 * the plane. The constructor clears MasterAudio's played-sound list, so the sound assertions only
 * see sounds from the current test.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StepTests : GameTest
    {
        public StepTests() { MasterAudio.PlayedSounds.Clear(); }

        [Fact]
        public void TheOtherStepsWaitOpenTheDoorTurnTheCameraShowTheSceneAndReportOn()
        {
            var truck = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            Transform view = null;
            Rig.Play(step => Rig.Bring(step, 4, truck), step => step.AddComponent<DelayMission>().delayTime = 1,
                step => step.AddComponent<DoorNode>(), step => step.AddComponent<ChangeCameraNode>().CameraName = "Cam2", step =>
                {
                    var node = step.AddComponent<AnimatorViewNode>();
                    node.cameraViewName = "Side";
                    // The node and the Gate target share id 51, and the follow camera ends up on
                    // the Gate through that match.
                    node.viewTargetId = 51;
                    var target = Host.GameScenes.Part<AnimatorViewTarget>("Gate", step.transform);
                    target.viewTargetId = 51;
                    target.viewTarget = target.transform;
                }, step => step.AddComponent<PostNotificationNode>().message = "BusPeopleGoInOver",
                step => step.AddComponent<CompleteOneMission>(), step => step.AddComponent<NoUseNode>(), Levels.Success);
            bool posted = false;
            var listener = Host.GameScenes.Part<NotificationListener>("Listener");
            // The listener flips the flag when BusPeopleGoInOver is posted, which shows the
            // notification step ran.
            listener.onNote = () => posted = true;
            NotificationCenter.DefaultCenter.AddObserver(listener, "BusPeopleGoInOver");
            var follow = CarParkGameRule.single.followCamera;
            milaTor.Widget.UITween.SetTweenHide("Door");

            // At 0.9 seconds, inside the one-second delay, no Door object exists. By 1.4 seconds,
            // the door step has made one and played Door_Open.
            Player.Run(0.9f);
            Assert.Null(GameObject.Find("Door"));
            Player.Run(0.5f);
            Assert.NotNull(GameObject.Find("Door"));
            Assert.Contains("Door_Open", MasterAudio.PlayedSounds);
            Assert.Equal("Cam2", follow.nowFollowData.name);
            // By 2.3 seconds, the view step has left no user car, taken control from the truck and
            // moved the camera to Side on the Gate.
            Player.Run(0.9f);
            Assert.Null(UserVehicles.GetSington().nowUserCar);
            Assert.False(Object.FindObjectOfType<CarMachineCtrl>().GetComponent<RCCCarControllerV2>().canControl);
            Assert.Equal("Side", follow.nowFollowData.name);
            Assert.Equal("Gate", follow.target.name);
            Player.Run(5f);

            Assert.True(posted);
            // After the remaining steps, the mode UI's win panel is shown.
            Assert.True(CarParkGameRule.single.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(false, "Body1")]
        [InlineData(true, "Plane")]
        public void APrePutStepLoadsItsObjectOnTheNearestTruckBodyOrPlane(bool onPlane, string carrier)
        {
            Rig.Play(step =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var body = Host.GameScenes.TruckBody("Body" + i);
                    body.transform.SetParent(step.transform, false);
                    // Two truck bodies with pos at z 0 and z 20.
                    body.pos = new Vector3(0, 0, 20 * i);
                }
                // In the plane case, a plane is added beside the bodies and the step is switched
                // to plane mode.
                if (onPlane) Host.GameScenes.Plane("Plane").transform.SetParent(step.transform, false);
                var put = step.AddComponent<PrePutObj>();
                put.isOnTruck = !onPlane;
                put.isOnPlane = onPlane;
                put.obj = Host.GameScenes.Part("Crate", step.transform);
                // The crate sits at z 18 under the step. In the truck case, Body1 at 20 is the
                // nearer body, 2 away against Body0's 18.
                put.obj.transform.localPosition = new Vector3(0, 2, 18);
            }, Rig.Wait);

            Player.Run(0.5f);

            Assert.StartsWith(carrier, GameObject.Find("Crate").transform.parent.name);
        }
    }
}
