/*
 * Plays plane levels through the test rig and checks what the game does when a plane passes
 * checkpoints, lands on a stand, takes hits or opens its door. PlayPlane builds each level the
 * same way. Its first step parents a Plane under the step and hands it to a PlaneNode. The
 * caller's steps follow, and Rig.Wait comes last. The last test calls the two ring placers
 * directly on a road without length and checks that they return.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlaneTests : GameTest
    {
        /// <summary>
        /// Runs half a second after Rig.Play, then returns the PlaneMachineCtrl of the current user
        /// car. The result is only non-null if the PlaneNode step has made the plane the user car
        /// by then.
        /// </summary>
        static PlaneMachineCtrl PlayPlane(params System.Action<GameObject>[] steps)
        {
            // This step is always first, so any caller step can expect the plane to already sit
            // under its own step.
            var all = new System.Collections.Generic.List<System.Action<GameObject>> { step =>
            {
                var plane = Host.GameScenes.Plane("Plane");
                plane.transform.SetParent(step.transform, false);
                step.AddComponent<PlaneNode>().vehicleMachineCtrl = plane;
            } };
            all.AddRange(steps);
            // Rig.Wait goes last, after the caller's steps, so a level built with no extra steps
            // still ends on a waiting step.
            all.Add(Rig.Wait);
            Rig.Play(all.ToArray());
            Player.Run(0.5f);
            return UserVehicles.GetSington().nowUserCar.GetComponent<PlaneMachineCtrl>();
        }

        [Fact]
        public void FlyingThroughACheckpointSetsTheNextOneFurtherAlongTheSkyRoadAndResetsTheClock()
        {
            var plane = PlayPlane(step =>
            {
                step.AddComponent<CraftLandTipAreaNode>().AreaTrigger = Host.GameScenes.Part("LandArea", step.transform);
            }, step => step.AddComponent<DelayMission>().delayTime = 1, step =>
            {
                var mode = step.AddComponent<PlaneMode>();
                // Min and max are set equal, so the ring placer has a single distance to work
                // with, and the expected control points stay the same on every run.
                mode.MinDiatance = mode.MaxDiatance = 450;
                mode.randomRingAdder = Host.GameScenes.Part<RandomCheckPoint>("Rings", step.transform);
                mode.randomRingAdder.ringPrefab = Rig.Ring("Ring");
                mode.randomRingAdder.smallRingPrefab = Rig.Ring("Star");
                // The smaller rings report through this message. The test never drives through
                // one, but the setting has to exist while the rings are laid out.
                mode.randomRingAdder.smallRingPrefab.GetComponent<Ring>().EnterSendMassage = "SmallPointEnterMessage";
            });
            var rule = CarParkGameRule.single;
            var sky = rule.skyCurvy.roads[0];
            var mode = Object.FindObjectOfType<PlaneMode>();
            // After one second, the one-second DelayMission has ended and the PlaneMode step has
            // laid out its first ring.
            Player.Run(1f);

            var ring = mode.randomRingAdder.nowRing;
            // At 450 along the sky road, the first ring lands on control point 9. The clock must
            // sit in the 44 to 45 range.
            Assert.Equal(sky.ControlPoints[9].transform.position, ring.transform.position);
            Assert.InRange(rule.time, 44f, 45f);
            Assert.Contains(ring.transform, rule.ingameMission.mainTarget);
            Assert.True(Object.FindObjectOfType<CamerasCollect>().planeCamera.gameObject.activeSelf);
            Assert.True(GameObject.Find("LandArea").activeSelf);
            // The plane's own collider is fed to the ring as if the plane had flown through it.
            // One step later, the ring is gone.
            ring.SendMessage("OnTriggerEnter", plane.GetComponentInChildren<Collider>());
            Player.Step();

            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // passed ring was destroyed.
            Assert.True(ring == null);
            // The next ring is placed at control point 2. The clock returns to 44.8 to 45, which
            // shows it was reset rather than left running.
            Assert.Equal(sky.ControlPoints[2].transform.position, mode.randomRingAdder.nowRing.transform.position);
            Assert.Equal(1, rule.ingameMission.completeMissionNumber);
            Assert.InRange(rule.time, 44.8f, 45f);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void TheSmallRingsBeforeACheckpointAcrossNorthTurnTheShortWay()
        {
            // No land-area step is added here. The level only holds the delay and the plane mode,
            // with rings placed 200 along.
            var plane = PlayPlane(step => step.AddComponent<DelayMission>().delayTime = 1, step =>
            {
                var mode = step.AddComponent<PlaneMode>();
                mode.MinDiatance = mode.MaxDiatance = 200;
                mode.randomRingAdder = Host.GameScenes.Part<RandomCheckPoint>("Rings", step.transform);
                mode.randomRingAdder.ringPrefab = Rig.Ring("Ring");
                mode.randomRingAdder.smallRingPrefab = Rig.Ring("Star");
            });
            var road = CarParkGameRule.single.skyCurvy.roads[0].ControlPoints;
            // Control points get yaw 90 * (i / 4 % 4), which gives 0 for points 0 to 3, 90 for 4
            // to 7, 180 for 8 to 11 and 270 for 12 to 15. For example, i = 13 gives 13 / 4 = 3,
            // and 3 % 4 = 3, so 270.
            for (int i = 0; i < road.Count; i++) road[i].transform.eulerAngles = new Vector3(0, 90 * (i / 4 % 4), 0);
            // The plane starts 60 units behind point 12, the first point facing 270.
            plane.transform.position = road[12].transform.position + Vector3.back * 60;
            Player.Run(1f);

            var stars = Object.FindObjectsOfType<Ring>().Where(ring => ring.name.StartsWith("Star(")).ToArray();
            Assert.NotEmpty(stars);
            // DeltaAngle(270, y) in 1 to 90 means every star is turned past 270 toward 360, the
            // short way across north, and none passes back through 180.
            Assert.All(stars, star => Assert.InRange(Mathf.DeltaAngle(270, star.transform.eulerAngles.y), 1f, 90f));
        }

        [Fact]
        public void TheLandingAreaTakesThePlaneOverAndSetsItOnTheStand()
        {
            // No extra steps are needed. The landing trigger and the stand are built outside the
            // level and moved by hand.
            var plane = PlayPlane();
            var stand = Host.GameScenes.Part("Stand");
            stand.transform.position = new Vector3(30, 0, 50);
            var park = Host.GameScenes.Part<ParkPlane>("Landing");
            park.fixedPosition = stand.transform;
            park.moveTime = 2;
            // The plane is moving at 50 when it enters, so the test also checks that the landing
            // takes over a plane in motion.
            plane.GetComponent<Rigidbody>().velocity = plane.transform.forward * 50;

            // The trigger is given the plane's ParkCube child collider, so the test relies on
            // ParkPlane reacting to that collider.
            park.SendMessage("OnTriggerEnter", plane.transform.Find("ParkCube").GetComponent<Collider>());
            // Runs 2.2 seconds against a moveTime of 2, which leaves room for the move to finish
            // before the final position is compared exactly.
            Player.Run(2.2f);

            var flight = plane.GetComponent<AirCraftController>();
            Assert.False(flight.canControl);
            Assert.Equal(0f, flight.Throttle);
            Assert.True(plane.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(stand.transform.position, plane.transform.position);
        }

        [Fact]
        public void ThreeHitsOnTheBodyDestroyThePlaneAndCrashTheLevel()
        {
            var plane = PlayPlane();
            var body = plane.GetComponent<AirCraftState>().uper.GetComponentInChildren<Collider>();
            var tower = Host.GameScenes.Part<BoxCollider>("Tower");

            // Three collisions in a row from the Tower, each at a relative velocity of 20. Each
            // one is reported against the upper body collider that AirCraftState.uper holds.
            for (int i = 0; i < 3; i++) plane.SendMessage("OnCollisionEnter", new Collision(tower, Vector3.forward * 20, new ContactPoint(Vector3.zero, Vector3.back, body, tower)));
            Player.Run(5.5f);

            Assert.False(plane.gameObject.activeSelf);
            // A "Body(Clone)" with a mass of 2000 must exist after the crash, as well as the plane
            // being deactivated.
            Assert.Equal(2000f, GameObject.Find("Body(Clone)").GetComponent<Rigidbody>().mass);
            Assert.Equal("CRASHED!", CarParkGameRule.single.uiCtrl.infoText.text);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void OpeningThePlaneDoorPlaysItAndShowsTheDoorCameraBeforeGoingOn()
        {
            var plane = PlayPlane(step =>
            {
                var open = step.AddComponent<OpenTruckBodyDoor>();
                open.isPlane = true;
                // isTruck is cleared so that only the plane branch of the door step applies.
                open.isTruck = false;
            }, step => step.AddComponent<NoUseNode>());
            var door = Object.FindObjectOfType<OpenTruckBodyDoor>();

            Player.Run(0.5f);
            var follow = CarParkGameRule.single.followCamera;
            Assert.True(plane.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DoorAnimation_Open"));
            Assert.Same(plane.cameraTarget_Door, follow.target);
            // While the door plays, the follow camera targets the plane's door target at a
            // distance of 25.
            Assert.Equal(25f, follow.nowFollowData.distance);
            Assert.True(door.isActive);
            Player.Run(4.5f);

            // By five seconds in, the door step is no longer active, so the level has moved on.
            Assert.False(door.isActive);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AWalkOverARoadWithoutLengthGivesUpInsteadOfHanging(bool smallCar)
        {
            // The road used here has no length. Both branches give the same road and ring to one
            // of the two placer types.
            var road = Rig.Road("Loop", Vector3.zero, 2, 0);
            var ring = Rig.Ring("Ring");
            System.Action creat;
            if (smallCar)
            {
                var adder = Host.GameScenes.Part<RandomRingAdder>("Rings");
                adder.roads = new[] { road };
                adder.ringPrefab = ring;
                adder.IntTarget(road.transform);
                // 100 is the distance handed to the placer. Along a road without length, it can
                // never be reached.
                creat = () => adder.CreatRandomPoints(100);
            }
            else
            {
                var adder = Host.GameScenes.Part<RandomCheckPoint>("Rings");
                adder.roads = new[] { road };
                adder.ringPrefab = adder.smallRingPrefab = ring;
                adder.IntTarget(road.transform);
                creat = () => adder.CreatRandomPoints(100);
            }

            // Task.Run keeps a hanging loop off the test thread. Wait(5000) returns false if the
            // walk has not finished within five seconds, and the assertion then fails instead of
            // the test blocking forever.
            Assert.True(Task.Run(creat).Wait(5000));
        }
    }
}
