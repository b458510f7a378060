/*
 * Checks the scene's NPC traffic, items that follow a spline, and the two path AIs by stepping
 * game time and asserting positions, targets and callbacks. City starts a forklift level whose
 * step brings the small car, sets the traffic cap, and hands back the collider on the player's
 * car. Tests send that collider to spawn points and NPC cars through SendMessage instead of
 * driving into them, and Reach repeats this until a car appears. The spline and AI tests build
 * straight roads with Rig.Road and drive components directly, without a level. Each traffic test
 * seeds Unity's Random first, so the random draws come out the same on every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TrafficTests : GameTest
    {
        /// <summary>Drives the small car of a level through the scene's traffic; range is the car's CarMainTrigger.</summary>
        static EasyTrafficSystem City(int maxNpc, out Collider range)
        {
            // The prefab is built once through Rig.Prefab and tagged with the SmallCar vehicle
            // type.
            var car = Rig.Prefab(() => Host.GameScenes.Car("SmallCar", VehicleMachineCtrl.VehicleType.SmallCar));
            // carType 3 is the small car in Rig.Bring, and the Wait step keeps the level running
            // while the test works.
            Rig.Play(step => Rig.Bring(step, 3, car), Rig.Wait);
            var traffic = CarParkGameRule.single.trafficSystem;
            // The cap is set on the running system after the level starts, so it limits every
            // spawn the test triggers.
            traffic.maxNpc = maxNpc;
            // The level runs for 1.2 seconds of game time so the brought car exists and is the
            // user car before the lookup below.
            Player.Run(1.2f);
            // This trigger collider is the "range" that spawn points and NPC cars react to in
            // OnTriggerEnter and OnTriggerExit.
            range = UserVehicles.GetSington().nowUserCar.transform.Find("CarMainTrigger").GetComponent<Collider>();
            return traffic;
        }

        static void Reach(CreatCarTrigger point, Collider range)
        {
            // The loop sends at most 20 enter messages and stops as soon as the point's rootSystem
            // lists a car. If a point never spawns, the loop still ends and the caller's Single
            // assertion fails.
            for (int i = 0; i < 20 && point.rootSystem.npcList.Count == 0; i++) point.SendMessage("OnTriggerEnter", range);
        }

        [Fact]
        public void CarsSpawnAtTheRoadPointsThePlayerReachesAndDriveOnAlongTheRoad()
        {
            Random.InitState(7);
            var traffic = City(10, out var range);
            var points = traffic.GetComponentsInChildren<CreatCarTrigger>();

            // The index 78 below depends on the scene holding exactly these 80 spawn points.
            Assert.Equal(80, points.Length);
            Reach(points[78], range);
            var car = traffic.npcList.Single();
            // A new car starts exactly on the spawn point's position.
            Assert.Equal(points[78].transform.position, car.transform.position);
            Assert.Equal("CP16", car.target.name);
            // At 2 seconds the car is checked between x 9 and 11, which shows it has left the
            // spawn point.
            Player.Run(2f);
            Assert.InRange(car.transform.position.x, 9f, 11f);
            Player.Run(2f);

            // At 4 seconds the target has moved from CP16 to CP1 and x has fallen to the 0–6
            // range, so the car has gone on to the next road point.
            Assert.Equal("CP1", car.target.name);
            Assert.InRange(car.transform.position.x, 0f, 6f);
            // The check fails with every collected error message joined one per line.
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void TrafficStopsAtItsCapAndACarLeavingThePlayersRangeMakesRoom()
        {
            Random.InitState(3);
            var traffic = City(2, out var range);
            var points = traffic.GetComponentsInChildren<CreatCarTrigger>();

            // Thirty enter messages cycle over the points with i % points.Length, so the index
            // wraps whatever the point count is.
            for (int i = 0; i < 30; i++) points[i % points.Length].SendMessage("OnTriggerEnter", range);
            // Only two cars exist after thirty triggers, which means the cap of 2 held.
            Assert.Equal(2, traffic.npcList.Count);
            traffic.npcList[0].SendMessage("OnTriggerExit", range);
            // One frame lets the car that left the range be handled before the points are
            // triggered again.
            Player.Step();
            for (int i = 0; i < 30; i++) points[i % points.Length].SendMessage("OnTriggerEnter", range);

            // This counts live NpcCar objects in the scene rather than npcList. A car that left
            // the list but was not destroyed would make the count 3.
            Assert.Equal(2, Object.FindObjectsOfType<NpcCar>().Length);
        }

        [Fact]
        public void AnItemRunsAlongItsSplineAndReportsTheEndOfAClampedRun()
        {
            // The road has 4 points, 10 apart along +z, at z 0, 10, 20 and 30, and it does not
            // loop, so the run is 30 long.
            var road = Rig.Road("Rail", Vector3.zero, 4, 10, false);
            var item = Host.GameScenes.Part<ItemFollowSpline>("Cart");
            item.Spline = road;
            item.Speed = 10;
            bool over = false;
            item.overEvents.AddListener(() => over = true);
            Player.Step();

            // After 1.5 s at Speed 10 the item has covered about 15, so it is checked between z 13
            // and 17 and still facing +z.
            Player.Run(1.5f);
            Assert.InRange(item.transform.position.z, 13f, 17f);
            Assert.Equal(Vector3.forward, item.transform.forward);
            Assert.False(over);
            // By 3.5 s in total the item would have covered 35, which is past the 30-long rail. It
            // has to stop at the end, fire overEvents, and rest between z 29.5 and 30.
            Player.Run(2f);

            Assert.True(over);
            Assert.False(item.isMoving);
            Assert.InRange(item.transform.position.z, 29.5f, 30f);
        }

        [Fact]
        public void APathAiDrivesTheCarOverItsSplinesInTheirOwnDirectionsAndCallsBack()
        {
            var car = Host.GameScenes.Part<VehiclePathAI>("Car");
            // Out runs z 0, 5 and 10. Back starts at z 30 with spacing −5, so its points are at z
            // 30, 25 and 20.
            car.pathSplines.Add(Rig.Road("Out", Vector3.zero, 3, 5, false));
            car.pathSplines.Add(Rig.Road("Back", new Vector3(0, 0, 30), 3, -5, false));
            // The flags pair with the splines by index, so Out is driven forward and Back is
            // driven backward.
            car.backwardFlagList.AddRange(new[] { false, true });
            car.maxMoveSpeed = 10;
            // An acceleration of 100 against a top speed of 10 brings the car up to full speed
            // almost at once.
            car.moveSpeedAccelerate = 100;
            bool done = false;
            Player.Step();

            car.BeginAction(() => done = true);
            Assert.Equal(new Vector3(0, 0, 10), car.pathSplines[1].LastVisibleControlPoint.Position);
            Assert.Equal(30f, car.totalPathLength);
            // After 1 s at speed 10 the car should be near the end of Out, checked between z 8 and
            // 10.1.
            Player.Run(1f);
            Assert.InRange(car.transform.position.z, 8f, 10.1f);
            // After 3.5 s the callback has run and the car rests at (0,0,30), the first point of
            // Back, because Back is driven in reverse.
            Player.Run(2.5f);

            Assert.True(done);
            Assert.Equal(new Vector3(0, 0, 30), car.transform.position);
        }

        [Fact]
        public void APathAiHeadsTheCarAlongABendingSplineAndStopsAtItsEnd()
        {
            var car = Host.GameScenes.Part<VehiclePathAI>("Car");
            var road = Rig.Road("Bend", Vector3.zero, 3, 10, false);
            // The third point moves from (0,0,20) to (10,0,10), so the road first runs along +z
            // and then bends toward +x.
            road.ControlPoints[2].transform.position = new Vector3(10, 0, 10);
            car.pathSplines.Add(road);
            car.backwardFlagList.Add(false);
            car.maxMoveSpeed = 5;
            car.moveSpeedAccelerate = 100;
            // rotationLerpValue sets how fast the heading follows the spline. The early check
            // expects it to stay within 5° of +z on the first stretch.
            car.rotationLerpValue = 10;
            Player.Step();

            car.BeginAction(() => { });
            Player.Run(1f);
            Assert.True(Vector3.Angle(Vector3.forward, car.transform.forward) < 5);
            // After 5 s in total at speed 5 the car must be out of action and within 0.1 of the
            // moved end point.
            Player.Run(4f);

            Assert.False(car.inAction);
            Assert.True(Vector3.Distance(new Vector3(10, 0, 10), car.transform.position) < 0.1f);
        }

        [Fact]
        public void APositionAiSteersTheCarThroughItsPointsAndStopsAtTheLast()
        {
            // The car is built from scratch with only a Rigidbody and the controller, with no
            // prefab.
            var car = new GameObject("AiCar", typeof(Rigidbody)).AddComponent<RCCCarControllerV2>();
            car.maxspeed = 36;
            var ai = car.gameObject.AddComponent<VehiclePositionAiControl>();
            ai.carTarget = car;
            // The anchor is the car's own transform, so distances to the path points are measured
            // from the car.
            ai.anchorPosition = car.transform;
            var path = car.gameObject.AddComponent<VehiclePositionAiPathControl>();
            path.aiControl = ai;
            path.pathPoint = new System.Collections.Generic.List<Transform> { Host.GameScenes.Part("P1").transform, Host.GameScenes.Part("P2").transform };
            path.pathPoint[0].position = new Vector3(5, 0, 30);
            path.pathPoint[1].position = new Vector3(15, 0, 60);
            // The middle point keeps stopMaxSpeed at 100 and brakeDistacne at 0.
            path.middlePointCondition = new AiPointCondition { stopMaxDistance = 4, stopMaxSpeed = 100, speedDownDistacne = 4, brakeDistacne = 0, maxMotorInput = 1 };
            // The final point is stricter: stopMaxDistance is 2 instead of 4, stopMaxSpeed is 1,
            // brakeDistacne is 8, and maxMotorInput is halved.
            path.finalPointCondition = new AiPointCondition { stopMaxDistance = 2, stopMaxSpeed = 1, speedDownDistacne = 15, brakeDistacne = 8, actionMinSpeed = 0.5f, maxMotorInput = 0.5f };
            // Init runs after carTarget and anchorPosition are assigned, so it sees them.
            ai.Init();
            bool done = false;
            Player.Step();

            path.BeginAiPathControl(() => done = true);
            Player.Run(30f);

            Assert.True(done);
            // The 2 in this distance check matches the final point's stopMaxDistance.
            Assert.True(Vector3.Distance(car.transform.position, path.pathPoint[1].position) <= 2);
            // On arrival, control is taken from both the car and the AI, and the body is brought
            // to zero velocity.
            Assert.False(car.canControl || ai.enabled);
            Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
        }
    }
}
