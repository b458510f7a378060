/*
 * Tests parking in forklift level 1, whose middle step is a parking node. That step gets a
 * ParkArea built from box-collider children: a center trigger and four side triggers. Physics is
 * not run. Enter sends the triggers the message a collision would, carrying the car's "ParkCube"
 * collider. The vertical input axis is static in CnInputManager, so it is zeroed before and after
 * the tests that set it.
 */
using System;
using System.Linq;
using CnControls;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ParkTests : GameTest
    {
        public ParkTests()
        {
            // Clears any throttle left by an earlier test's "moving" case.
            CnInputManager.SetAxis("Vertical", 0);
        }

        static GameObject Child(GameObject parent, string name)
        {
            // Each child gets a BoxCollider, so it can act as a trigger.
            var go = new GameObject(name, typeof(BoxCollider));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>A parking spot: a center trigger, four side triggers and the progress bar prefab.</summary>
        static ParkArea Area(GameObject step)
        {
            var area = Child(step, "ParkArea").AddComponent<ParkArea>();
            area.center = Child(area.gameObject, "Center").AddComponent<ParkTriger>();
            area.Sides = Enumerable.Range(0, 4).Select(i => Child(area.gameObject, "Side" + i).AddComponent<ParkTriger>()).ToArray();
            // The progress bar prefab is shown as a ParkInfo while the car waits in the spot.
            area.parkinfo = Resources.Load<GameObject>("LoadBar/ParkInfo");
            return area;
        }

        static void ParkVehicle(GameObject step)
        {
            var node = step.AddComponent<ParkVehicleNode>();
            node.parckAre = Area(step);
            // The park event sits on the area's own object.
            node.parkOKEvent = node.parckAre.gameObject.AddComponent<ParkOKEvent>();
        }

        static CarParkGameRule Play(Action<GameObject> park)
        {
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), Levels.Start, park, Levels.Success);
            return Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);
        }

        static void Enter(ParkTriger trigger, VehicleMachineCtrl car, string message = "OnTriggerEnter")
        {
            // Calls the trigger's handler directly, by default OnTriggerEnter, with the car's
            // ParkCube collider.
            trigger.SendMessage(message, car.transform.Find("ParkCube").GetComponent<Collider>());
        }

        /// <summary>
        /// Only a car that enters the center and stays still parks. "leaves" starts the progress
        /// bar and then exits. "side" touches a side trigger first. "moving" holds the throttle, so
        /// no bar appears. In every case the bar is gone after three seconds.
        /// </summary>
        [Theory]
        [InlineData("still", true)]
        [InlineData("leaves", false)]
        [InlineData("side", false)]
        [InlineData("moving", false)]
        public void ACarThatStaysStillInTheSpotParks(string how, bool parks)
        {
            var rule = Play(ParkVehicle);
            var car = Levels.Car();
            Player.Run(1);
            var area = UnityEngine.Object.FindObjectOfType<ParkArea>();
            if (how == "moving") CnInputManager.SetAxis("Vertical", 1);
            if (how == "side") Enter(area.Sides[2], car);

            Enter(area.center, car);
            Player.Run(0.5f);
            Assert.Equal(how == "still" || how == "leaves", UnityEngine.Object.FindObjectOfType<ParkInfo>() != null);
            if (how == "leaves") Enter(area.center, car, "OnTriggerExit");
            Player.Run(3);

            Assert.Equal(parks, area.succeed);
            Assert.Equal(parks, rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.Null(UnityEngine.Object.FindObjectOfType<ParkInfo>());
            Assert.Empty(Errors);
            // Reset here too, since the "moving" case leaves the axis at 1.
            CnInputManager.SetAxis("Vertical", 0);
        }

        [Fact]
        public void ParkingOnTheGroundReleasesACarThatWasCarried()
        {
            Play(ParkVehicle);
            var car = Levels.Car();
            // After SetFreesed(null, true), parking must leave the car's Rigidbody non-kinematic.
            car.SetFreesed(null, true);
            Player.Run(1);

            Enter(UnityEngine.Object.FindObjectOfType<ParkArea>().center, car);
            Player.Run(2);

            Assert.False(car.Rigid.isKinematic);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ASideStopIsASideTargetUntilTheCarParksThere()
        {
            // With isOther set, the spot is a side target. It is listed in othertarget, shown red
            // on the minimap, and dropped from the list once the car parks.
            var rule = Play(step =>
            {
                var node = step.AddComponent<ParkCarNode>();
                node.parckAre = Area(step);
                node.parckAre.gameObject.AddComponent<MiniMapPoint>();
                node.isOther = true;
            });
            var car = Levels.Car();
            Player.Run(1);
            var stop = UnityEngine.Object.FindObjectOfType<ParkCarNode>();
            Assert.Contains(stop.transform, rule.ingameMission.othertarget);
            Assert.Equal(Color.red, stop.parckAre.GetComponent<MiniMapPoint>().uiColor);

            Enter(stop.parckAre.center, car);
            Player.Run(4);

            Assert.DoesNotContain(stop.transform, rule.ingameMission.othertarget);
            Assert.True(rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.Empty(Errors);
        }
    }
}
