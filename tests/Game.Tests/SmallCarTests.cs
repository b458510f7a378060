/*
 * Plays a small-car ring level and checks that each ring driven through puts the next one further
 * along the road with a shorter time limit. It also feeds a lane trigger a small car coming in at
 * different angles and front-hit counts, and checks whether the car is straightened.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SmallCarTests : GameTest
    {
        [Fact]
        public void EachRingDrivenThroughPutsTheNextOneAlongTheRoadWithLessTimeToReachIt()
        {
            var car = Rig.Prefab(() => Host.GameScenes.Car("SmallCar", VehicleMachineCtrl.VehicleType.SmallCar));
            // Rig.Bring uses the prefab made from the SmallCar scene car. Min and max distance are
            // both 50, so the rings have a single spacing to follow.
            var rule = Rig.Play(step => Rig.Bring(step, 3, car), step => step.AddComponent<DelayMission>().delayTime = 1, step =>
            {
                var mode = step.AddComponent<SmallCarMode>();
                mode.MinDiatance = mode.MaxDiatance = 50;
                mode.randomRingAdder = Host.GameScenes.Part<RandomRingAdder>("Rings", step.transform);
                mode.randomRingAdder.ringPrefab = Rig.Ring("Ring");
            }, Rig.Wait);
            var road = rule.trafficSystem.roads[0];
            var mode = Object.FindObjectOfType<SmallCarMode>();
            // Runs 1.2 seconds, which takes the level past the one-second delay so the first ring
            // exists.
            Player.Run(1.2f);
            var driver = UserVehicles.GetSington().nowUserCar.GetComponentInChildren<Collider>();
            // The clock is recorded before any ring is passed, and again right after each trigger
            // and before the frame step.
            var times = new System.Collections.Generic.List<float> { rule.time };

            for (int i = 1; i <= 2; i++)
            {
                var ring = mode.randomRingAdder.nowRing;
                Assert.Equal(road.ControlPoints[i].transform.position, ring.transform.position);
                // Each ring sits on the next control point, facing Vector3.back.
                Assert.Equal(Vector3.back, ring.transform.forward);
                ring.SendMessage("OnTriggerEnter", driver);
                times.Add(rule.time);
                Player.Step();
            }

            Assert.Equal(2, rule.ingameMission.completeMissionNumber);
            Assert.Equal(road.ControlPoints[3].transform.position, mode.randomRingAdder.nowRing.transform.position);
            Assert.InRange(times[0], 4f, 5f);
            // After the first ring the clock shows 5, and after the second it shows 50 / 11, about
            // 4.55, so each new ring allows less time.
            Assert.Equal(new[] { 5f, 50f / 11 }, new[] { times[1], times[2] });
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(20f, 0, true)]
        [InlineData(40f, 0, false)]
        [InlineData(20f, 1, false)]
        public void ALaneTriggerStraightensASmallCarComingInAtAShallowAngle(float angle, int frontHits, bool straightened)
        {
            // The lane trigger is built without a level. Its frontTrigger's hitCount stands for
            // cars already at the front.
            var lane = Host.GameScenes.Part<PositionFixedTrigger>("Lane");
            lane.frontTrigger = Host.GameScenes.Part<ParkTriger>("Front", lane.transform);
            lane.frontTrigger.hitCount = frontHits;
            var car = new GameObject("SmallCar", typeof(Rigidbody));
            // The car sits 1.5 units off the lane's x = 0, heading at the angle given in the case
            // with a speed of 10.
            car.transform.position = new Vector3(1.5f, 0, 4);
            car.transform.eulerAngles = new Vector3(0, angle, 0);
            car.GetComponent<Rigidbody>().velocity = car.transform.forward * 10;

            lane.SendMessage("OnTriggerEnter", car.AddComponent<BoxCollider>());

            // Only the 20-degree case with no front hits snaps the car to (0, 0, 4) with yaw 0 and
            // a speed of 10 straight forward. The 40-degree case and the blocked front case leave
            // the position, heading and velocity as they were.
            Assert.Equal(straightened, car.transform.position == new Vector3(0, 0, 4));
            Assert.Equal(straightened, car.transform.eulerAngles.y == 0);
            Assert.Equal(straightened ? Vector3.forward * 10 : car.transform.forward * 10, car.GetComponent<Rigidbody>().velocity);
        }
    }
}
