/*
 * Rig holds the builders the game tests share: level steps, a never-ending wait, roads, rings,
 * park areas, and button helpers. VehicleTests checks the driving UI, lights, brakes, wheel
 * buttons, vehicle switching, and riding frozen on a carrier. Most tests start a forklift level
 * through Rig.Play or Drive, whose step brings a vehicle. They then set input axes or press
 * buttons and run game time before asserting on component state. Rig.Play zeroes the input axes
 * first, since their values otherwise carry over between tests.
 */
using System;
using CnControls;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Small builders for level steps and props.</summary>
    internal static class Rig
    {
        /// <summary>An InstantiateCar step bringing a vehicle of carType (0 crane, 1 forklift, 2 plane, 3 small car, 4 truck).</summary>
        public static InstantiateCar Bring(GameObject step, int carType, VehicleMachineCtrl prefab = null)
        {
            // The view is a "View" child of the step.
            var node = step.AddComponent<InstantiateCar>();
            node.view = Host.GameScenes.Part("View", step.transform);
            node._carType = carType;
            // The same prefab goes into the plane, smallCar and truck fields, so carTypes 2, 3 and
            // 4 all bring it. With no prefab, all three fields are null.
            node.plane = node.smallCar = node.truck = prefab;
            return node;
        }

        /// <summary>A step that never ends, so the level keeps running.</summary>
        public static readonly Action<GameObject> Wait = step => step.AddComponent<DelayMission>().delayTime = 1000;

        /// <summary>Plays forklift level 1 made of a start step and the given ones.</summary>
        public static CarParkGameRule Play(params Action<GameObject>[] steps)
        {
            ResetInput();
            // The start step takes slot 0 and the given steps are shifted by one. For example, two
            // steps make an array of length 3.
            var all = new Action<GameObject>[steps.Length + 1];
            all[0] = Levels.Start;
            steps.CopyTo(all, 1);
            // The steps are registered under the forklift mode's Level1 path, and level 1 of that
            // mode is played.
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), all);
            return Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);
        }

        /// <summary>Sticks and pedals at rest: the input stand-ins keep their axes between tests.</summary>
        public static void ResetInput()
        {
            // All six axes go back to 0, covering the driving and crane axes alike.
            foreach (var axis in new[] { "Vertical", "Horizontal", "Jump", "CraneHorizontal", "CraneArmVertical", "CraneCordVertical" }) CnInputManager.SetAxis(axis, 0);
        }

        public static T Prefab<T>(Func<T> build) where T : Component
        {
            // The component factory is passed to Player.BuildAsset, which builds the prefab used
            // by Bring.
            return Player.BuildAsset(build);
        }

        /// <summary>A straight road along +z from start: control points every spacing; the last one leads back to the first when loop.</summary>
        public static FluffyUnderware.Curvy.CurvySpline Road(string name, Vector3 start, int points, float spacing, bool loop = true)
        {
            var road = Host.GameScenes.Part<FluffyUnderware.Curvy.CurvySpline>(name);
            // Point i is placed at start + forward * spacing * i. Start 0 with 4 points at spacing
            // 10 gives z 0, 10, 20 and 30, and a negative spacing runs the points toward −z.
            for (int i = 0; i < points; i++)
                Host.GameScenes.Part<FluffyUnderware.Curvy.CurvySplineSegment>("CP" + i, road.transform).transform.position = start + Vector3.forward * spacing * i;
            var cps = road.ControlPoints;
            // The loop link is a TrafficPointInfo on the last point that lists the first point as
            // its next segment. It reads cps[points - 1], so points must be at least 1.
            if (loop) cps[points - 1].gameObject.AddComponent<TrafficPointInfo>().nextSegments.Add(cps[0]);
            return road;
        }

        public static GameObject Ring(string name)
        {
            // The ring gets a BoxCollider and an empty "Eat" object as its eat effect, and the
            // method returns the ring's GameObject.
            var ring = new GameObject(name, typeof(BoxCollider)).AddComponent<Ring>();
            ring.eatEffect = new GameObject("Eat");
            return ring.gameObject;
        }

        /// <summary>A park area: a center trigger, four side triggers and the progress bar.</summary>
        public static ParkArea Park(string name, Transform parent, Vector3 position)
        {
            // The area is placed at a local position under parent. Its center and four sides are
            // ParkTriger children, and its progress bar is loaded from Resources.
            var area = Host.GameScenes.Part<ParkArea>(name, parent);
            area.transform.localPosition = position;
            area.center = Host.GameScenes.Part<ParkTriger>("Center", area.transform);
            area.Sides = new ParkTriger[4];
            for (int i = 0; i < 4; i++) area.Sides[i] = Host.GameScenes.Part<ParkTriger>("Side" + i, area.transform);
            area.parkinfo = Resources.Load<GameObject>("LoadBar/ParkInfo");
            return area;
        }

        public static void Enter(ParkArea area, VehicleMachineCtrl car)
        {
            // Only the center trigger is told, using the car's "ParkCube" collider, so the car
            // must have a ParkCube child with a collider.
            area.center.SendMessage("OnTriggerEnter", car.transform.Find("ParkCube").GetComponent<Collider>());
        }

        /// <summary>
        /// The inner button's onClick is invoked directly, as a click would.
        /// </summary>
        public static void Press(TwoStateButton button) { button.button.onClick.Invoke(); }

        public static string Sprite(TwoStateButton button) { return button.GetComponent<UnityEngine.UI.Image>().sprite.name; }
    }

    public class VehicleTests : GameTest
    {
        /// <summary>
        /// Clearing PlayedSounds before each test means the sound assertions see only this test's
        /// sounds.
        /// </summary>
        public VehicleTests() { MasterAudio.PlayedSounds.Clear(); }

        static VehicleMachineCtrl Drive(bool crane)
        {
            var truck = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            // carType 0 brings the crane and 4 brings the truck. The truck prefab fills only the
            // plane, smallCar and truck fields.
            Rig.Play(step => Rig.Bring(step, crane ? 0 : 4, truck), Rig.Wait);
            Player.Run(0.5f);
            return UserVehicles.GetSington().nowUserCar.GetComponent<VehicleMachineCtrl>();
        }

        [Theory]
        [InlineData(false, "FristCamera")]
        [InlineData(true, "Cam2")]
        public void ThePanelButtonsWorkWhatTheyNameAndTheDashboardFollowsTheDrive(bool crane, string nextCamera)
        {
            var vehicle = Drive(crane);
            var ui = UnityEngine.Object.FindObjectOfType<TruckUi>();
            // on reports whether a named child of the vehicle is active.
            Func<string, bool> on = part => vehicle.transform.Find(part).gameObject.activeSelf;

            Rig.Press(ui.leftFlashButton);
            Player.Run(0.2f);
            Assert.True(on("LeftLight") && !on("RightLight"));
            Assert.Equal("Select", Rig.Sprite(ui.leftFlashButton));
            // Two presses of the light button give high beam: one gives low beam, two give high
            // beam, three turn it off.
            Rig.Press(ui.carLightButton);
            Rig.Press(ui.carLightButton);
            Assert.True(on("FarLight") && !on("NearLight"));
            Rig.Press(ui.wiperButton);
            Player.Run(0.25f);
            // After 0.25 s the right wiper must have turned away from 0°.
            Assert.NotEqual(0f, vehicle.transform.Find("WiperRight").localEulerAngles.z);
            // The trumpet button is a plain Button and is invoked directly.
            ui.trumpetButton.onClick.Invoke();
            Assert.Contains("TruckSiren", MasterAudio.PlayedSounds);
            Rig.Press(ui.audioButton);
            Assert.Equal("COUNTRY", ui.audioMusicText.text);
            // Only the truck has radio bars, and their height must change within 0.1 s while music
            // plays.
            if (!crane)
            {
                var bar = ((CarMachineCtrl)vehicle).radioui.bars[0];
                float height = bar.sizeDelta.y;
                Player.Run(0.1f);
                Assert.NotEqual(height, bar.sizeDelta.y);
            }
            // A second audio press hides the music text.
            Rig.Press(ui.audioButton);
            Assert.False(ui.audioMusicText.gameObject.activeSelf);
            ui.cameraButton.onClick.Invoke();
            // The next camera depends on the vehicle: the truck goes to FristCamera and the crane
            // to Cam2.
            Assert.Equal(nextCamera, CarParkGameRule.single.followCamera.nowFollowData.name);

            CnInputManager.SetAxis("Vertical", 1);
            Player.Run(1f);
            var car = vehicle.GetComponent<RCCCarControllerV2>();
            // The speed text is (int)(speed * 1.5) followed by "KM/H". For example, a speed of
            // 10.4 gives 15.6, which shows as "15KM/H".
            Assert.Equal((int)(car.speed * 1.5f) + "KM/H", ui.speedText.text);
            Assert.True(car.speed > 1 && ui.dirText.text == "D");
            CnInputManager.SetAxis("Vertical", -1);
            // Three seconds of full reverse must flip the direction text to R and turn on the back
            // light.
            Player.Run(3f);
            Assert.Equal("R", ui.dirText.text);
            Assert.True(on("BackLight"));
            // The engine button turns the engine off within one frame and resets its sprite to
            // "Normal".
            Rig.Press(ui.engineButton);
            Player.Step();
            Assert.False(car.engineRunning);
            Assert.Equal("Normal", Rig.Sprite(ui.engineButton));
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void TheForkliftsEngineAndRadioButtonsWork()
        {
            // carType 1 is the forklift, and it needs no prefab.
            Rig.Play(step => Rig.Bring(step, 1), Rig.Wait);
            Player.Run(0.5f);
            var car = UserVehicles.GetSington().nowUserCar.GetComponent<RCCCarControllerV2>();
            var ui = UnityEngine.Object.FindObjectOfType<ForkliftUI>();

            Assert.True(car.engineRunning);
            Rig.Press(ui.engineButton);
            Player.Step();
            Assert.False(car.engineRunning);
            Assert.Equal("Normal", Rig.Sprite(ui.engineButton));
            Rig.Press(ui.audioButton);
            Assert.Equal("COUNTRY", ui.audioMusicText.text);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheBrakeSoundPlaysWhenAVehicleHeadingAtAnAngleBrakesToAStop(bool crane)
        {
            // A crane truck or a forklift gets a brake clip and is brought as carType 4 through
            // the truck field.
            var prefab = Rig.Prefab<VehicleMachineCtrl>(() =>
            {
                if (crane)
                {
                    var truck = Host.GameScenes.CraneTruck("ConstructionCrane");
                    truck.breakSoundClip = new AudioClip("Brake");
                    return truck;
                }
                var lift = Host.GameScenes.Forklift("Forklift");
                lift.breakSoundClip = new AudioClip("Brake");
                return lift;
            });
            Rig.Play(step =>
            {
                // The step is rotated 45°, so the vehicle starts heading at an angle.
                step.transform.eulerAngles = new Vector3(0, 45, 0);
                Rig.Bring(step, 4, prefab);
            }, Rig.Wait);
            Player.Run(0.5f);
            // One second of throttle, then Jump held for 1.5 s, brings the vehicle to a stop.
            CnInputManager.SetAxis("Vertical", 1);
            Player.Run(1f);
            CnInputManager.SetAxis("Vertical", 0);
            CnInputManager.SetAxis("Jump", 1);
            Player.Run(1.5f);

            // The check reads the AudioSource on the "breakSound" child.
            Assert.True(UserVehicles.GetSington().nowUserCar.transform.Find("breakSound").GetComponent<AudioSource>().isPlaying);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData("Left,Left", false, false)]
        [InlineData("Left,Right", false, true)]
        [InlineData("Two", true, true)]
        public void AnIndicatorPressedAgainGoesOffAndAnotherOneTakesOver(string presses, bool left, bool right)
        {
            var truck = (CarMachineCtrl)Drive(false);
            // Presses are comma-separated: "Left" and "Right" press those indicators, and anything
            // else presses the both-sides button. For example, "Left,Right" leaves only the right
            // indicator on.
            foreach (var press in presses.Split(','))
                Rig.Press(press == "Left" ? truck.ui.leftFlashButton : press == "Right" ? truck.ui.rightFlashButton : truck.ui.twoFlashButton);
            Player.Run(0.2f);

            Assert.Equal(left, truck.leftBackLight.activeSelf);
            Assert.Equal(right, truck.rightBackLight.activeSelf);
            // The right indicator's UI light is green while that light is on and white otherwise.
            Assert.Equal(right ? Color.green : Color.white, truck.rightFlashUiLight.color);
        }

        [Theory]
        [InlineData(1, true, false)]
        [InlineData(2, false, true)]
        [InlineData(3, false, false)]
        public void TheLightsButtonGoesFromLowBeamToHighBeamToOff(int presses, bool near, bool far)
        {
            var truck = (CarMachineCtrl)Drive(false);
            for (int i = 0; i < presses; i++) Rig.Press(truck.ui.carLightButton);

            Assert.Equal(new[] { near, far }, new[] { truck.nearLight.activeSelf, truck.farLight.activeSelf });
            // The third flag, for the no-light UI, is true only when both the low and high beams
            // are off.
            Assert.Equal(new[] { near, far, !near && !far }, new[] { truck.nearUiLight.color.a > 0, truck.farUiLight.color.a > 0, truck.noLightUi.color.a > 0 });
        }

        [Theory]
        [InlineData(4.5f, 1f, 1.31f)]
        [InlineData(2f, 1f, 0.2f)]
        [InlineData(4.5f, 0f, 0.2f)]
        public void TheAdditionBrakeSlowsAFastCarOnlyWhileItBrakes(float speed, float handbrake, float drop)
        {
            var car = Drive(false).GetComponent<RCCCarControllerV2>();
            // With canControl off, input cannot drive the car, so only the set velocity and
            // handbrakeInput act on it.
            car.canControl = false;
            car.GetComponent<Rigidbody>().velocity = Vector3.forward * speed;
            car.handbrakeInput = handbrake;
            // The speed is measured one frame in, and the drop is measured over the next 0.2 s.
            Player.Step();
            float before = car.GetComponent<Rigidbody>().velocity.z;

            Player.Run(0.2f);

            // The drop is compared to one decimal. At 4.5 with the handbrake, 1.31 rounds to 1.3.
            // A car at 2 with the handbrake, or at 4.5 without it, loses about 0.2, so the extra
            // braking needs both speed and brake.
            Assert.Equal(drop, before - car.GetComponent<Rigidbody>().velocity.z, 1);
        }

        [Theory]
        [InlineData(1f, 1f, false, true, false, false)]
        [InlineData(-1f, -1f, false, false, true, false)]
        [InlineData(-1f, 0f, true, false, false, true)]
        public void TheTailLightsShowTheTurnWhileDrivingAndTheBrake(float steer, float drive, bool jump, bool right, bool left, bool brake)
        {
            var car = Drive(false).GetComponent<CarLightsCtrl>();
            // This test drives the standard CrossPlatformInputManager rather than CnInputManager.
            // Steer 1 with drive 1 lights the right lamp, −1 with −1 lights the left, and steer
            // with Jump while standing still lights only the brake lamp.
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis("Horizontal", steer);
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis("Vertical", drive);
            if (jump) UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Jump");

            Player.Run(0.1f);
            // The axes and the Jump button are released after the run so later tests do not start
            // with them held.
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis("Horizontal", 0);
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis("Vertical", 0);
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp("Jump");

            Assert.Equal(new[] { right, left, brake }, new[] { car.rightLight[0].activeSelf, car.leftLight[0].activeSelf, car.breakLight[0].activeSelf });
        }

        [Fact]
        public void TheWheelButtonsDriveBrakeAndEaseTheSteering()
        {
            var car = Drive(false).GetComponent<VehicleControl>();
            // steeringWheels holds the front wheels and capstanWheels holds the driven back
            // wheels.
            WheelCollider front = car.steeringWheels[0], back = car.capstanWheels[0];

            car.OnAcceleratorDown(-1);
            car.OnBrakeDown();
            car.SteeringAngle(1);
            Player.Run(0.5f);
            // Accelerator −1 gives −100 motor torque at the back, and the brake puts 500 on both
            // wheels.
            Assert.Equal(new[] { -100f, 500f, 500f }, new[] { back.motorTorque, front.brakeTorque, back.brakeTorque });
            // The steer angle eases toward its target: 15 after 0.5 s, and 30 once another second
            // has passed.
            Assert.Equal(15f, front.steerAngle, 0);
            car.OnAcceleratorUp();
            car.OnBrakeUp();
            Player.Run(1f);

            // Releasing the accelerator and the brake returns both torques to 0.
            Assert.Equal(new[] { 0f, 0f, 30f }, new[] { back.motorTorque, front.brakeTorque, front.steerAngle });
        }

        [Fact]
        public void SwitchingVehiclesHandsTheControlsAndTheCameraToTheNewOne()
        {
            var truckPrefab = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            // The truck is brought at the origin and the crane at x 20. A change node and a 1 s
            // delay follow, then a distance-based change node 3 units ahead of the crane.
            Rig.Play(step => Rig.Bring(step, 4, truckPrefab), step =>
            {
                step.transform.position = new Vector3(20, 0, 0);
                Rig.Bring(step, 0);
            }, step => step.AddComponent<ChangeUserVehicleNode>(), step => step.AddComponent<DelayMission>().delayTime = 1, step =>
            {
                step.transform.position = new Vector3(20, 0, 3);
                step.AddComponent<ChangeUserVehicleByDiatanceNode>().view = Host.GameScenes.Part("View", step.transform);
            }, Rig.Wait);
            // After 1 s the truck still holds the controls, its UI and the camera. After 2 s the
            // crane holds all three and the truck holds none.
            Player.Run(1f);
            var truck = UnityEngine.Object.FindObjectOfType<CarMachineCtrl>();
            var crane = UnityEngine.Object.FindObjectOfType<CraneTruckMachineCtrl>();
            Func<VehicleMachineCtrl, bool> controls = v => v.GetComponent<RCCCarControllerV2>().canControl;

            Assert.True(controls(truck) && truck.ui.gameObject.activeSelf);
            Assert.False(controls(crane) || crane.ui.gameObject.activeSelf);
            Assert.Same(truck.transform, CarParkGameRule.single.followCamera.target);
            Player.Run(1f);

            Assert.Same(crane.gameObject, UserVehicles.GetSington().nowUserCar);
            Assert.True(controls(crane) && crane.ui.gameObject.activeSelf);
            Assert.False(controls(truck) || truck.ui.gameObject.activeSelf);
            Assert.Same(crane.transform, CarParkGameRule.single.followCamera.target);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void AFrozenCarRidesItsCarrierAndReleasedDrivesOffWithItsOwnMass()
        {
            var carrier = Host.GameScenes.Part("Carrier");
            var car = new GameObject("SmallCar", typeof(Rigidbody)).AddComponent<VehicleMachineCtrl>();
            // The car gets its own mass of 1200, which must come back after the release.
            car.GetComponent<Rigidbody>().mass = 1200;
            var wheel = Host.GameScenes.Part<WheelCollider>("Wheel", car.transform);
            var shadow = Host.GameScenes.Part<Projector>("Shadow", car.transform);
            car.Init();

            // Freezing onto the carrier parents the car to it, makes the body kinematic with mass
            // 1, and hides the shadow projector.
            car.SetFreesed(carrier.transform, true, true);
            Assert.Same(carrier.transform, car.transform.parent);
            Assert.True(car.rigidbody.isKinematic && car.rigidbody.mass == 1 && !shadow.gameObject.activeSelf);
            // Releasing unparents the car, makes the body dynamic with mass 1200, and shows the
            // shadow. The wheel stays disabled at first.
            car.SetFreesed(null, false);
            Assert.Null(car.transform.parent);
            Assert.False(car.rigidbody.isKinematic || wheel.enabled || !shadow.gameObject.activeSelf);
            Assert.Equal(1200, car.rigidbody.mass);
            // The wheel collider is enabled again within 0.2 s.
            Player.Run(0.2f);

            Assert.True(wheel.enabled);
        }
    }
}
