/*
 * Builds small bus levels with the Rig and Host.GameScenes helpers and drives a car into their
 * stop areas. The tests check passengers boarding and leaving, the door tweens, the passenger
 * board, the win panel, the hand-built bus-stop unloading mission and the crowd spawner. Bus()
 * makes the vehicle used as a prefab, and Spots makes the standing places at a stop. The
 * constructor clears MasterAudio.PlayedSounds so that sound checks see only this test's sounds.
 * Door tweens are checked by looking up a GameObject by name. NotificationListener receives the
 * bus-stop notification through a method named after it.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BusTests : GameTest
    {
        public BusTests() { MasterAudio.PlayedSounds.Clear(); }

        static CarMachineCtrl Bus()
        {
            var bus = Host.GameScenes.Car("Bus", VehicleMachineCtrl.VehicleType.SmallCar);
            var door = bus.transform.Find("ParkCube").gameObject.AddComponent<BusRoadInfo>();
            door.list = new[] { Host.GameScenes.Part("Kerb", bus.transform).transform, Host.GameScenes.Part("Step", bus.transform).transform };
            // The kerb sits 2 units along the door cube's local x and is the only get-off point.
            door.list[0].localPosition = new Vector3(2, 0, 0);
            door.getOffPointList = new[] { door.list[0] };
            return bus;
        }

        static PeoplePositions Spots(Transform parent, params Vector3[] spots)
        {
            var positions = Host.GameScenes.Part<PeoplePositions>("Spots", parent);
            foreach (var spot in spots)
            {
                var t = Host.GameScenes.Part("Spot", positions.transform).transform;
                t.position = spot;
                // Every spot serves both as a boarding place and as a place to get off.
                positions.emptyGetInPosition.Add(t);
                positions.emptyGetOffPosition.Add(t);
            }
            return positions;
        }

        /// <summary>
        /// True while any GameObject with that exact name exists in the scene.
        /// </summary>
        static bool Shown(string tween) { return GameObject.Find(tween) != null; }

        [Fact]
        public void PassengersBoardAtTheFirstStopAndGetOffAtTheNextCountedOnTheBoard()
        {
            var bus = Rig.Prefab(Bus);
            // Steps in order: bring the bus (4 is passed to Rig.Bring), board two people at a stop
            // at the origin, let two off at a stop 50 units along z, then succeed.
            Rig.Play(step => Rig.Bring(step, 4, bus), step =>
            {
                var on = step.AddComponent<GetOnBusNode>();
                on.parkAre = Rig.Park("Stop", step.transform, Vector3.zero);
                on.peoplePositions = Spots(step.transform, new Vector3(4, 0, 1), new Vector3(4, 0, -1));
                on.waitPeopleCount = 2;
                on.teachers = new DancePeople[0];
                on.parents = Host.GameScenes.Part("Parents", step.transform);
            }, step =>
            {
                var off = step.AddComponent<GetOffBusNode>();
                off.parkAre = Rig.Park("Stop", step.transform, new Vector3(0, 0, 50));
                off.peoplePositions = Spots(step.transform, new Vector3(5, 0, 51), new Vector3(5, 0, 49));
                off.peopleNumber = 2;
                off.busStation = Host.GameScenes.Part("Station", step.transform);
            }, Levels.Success);
            Player.Run(0.5f);
            var car = Object.FindObjectOfType<CarMachineCtrl>();
            var rule = CarParkGameRule.single;

            Rig.Enter(Object.FindObjectOfType<GetOnBusNode>().parkAre, car);
            // 2.5 s after parking, the clock is held and the door tween has not appeared.
            Player.Run(2.5f);
            Assert.False(rule.decreaseTime);
            Assert.False(Shown("OpenBusDoor"));
            // By 9 s, both passengers are aboard, the door tween exists and the clock runs again.
            Player.Run(6.5f);
            Assert.Equal(2, BusContainer.GetSington().inbusPersons.Count);
            Assert.True(Shown("OpenBusDoor") && rule.decreaseTime);
            // The board reads delivered out of expected, 0 of 2, before the drop-off.
            Assert.Equal("0/2", NodeCalculate.GetInstance.showtext.text);
            // The car is moved straight to the second stop before it enters that stop's area.
            car.transform.position = new Vector3(0, 0, 50);
            Rig.Enter(Object.FindObjectOfType<GetOffBusNode>().parkAre, car);
            Player.Run(3f);
            Assert.False(Shown("OpenBackDoor"));
            // The back door has not opened after 3 s; by 12 s, both passengers are off and the
            // level is won.
            Player.Run(9f);

            Assert.Equal("2/2", NodeCalculate.GetInstance.showtext.text);
            Assert.Contains("BusDriverGoodBye", MasterAudio.PlayedSounds);
            Assert.True(Shown("OpenBackDoor"));
            Assert.True(rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void AStopReachedWithNobodyAboardEndsItsStep()
        {
            var bus = Rig.Prefab(Bus);
            // The only passenger step is a drop-off with nobody aboard; it must end by itself, and
            // the Success step that follows wins the level.
            Rig.Play(step => Rig.Bring(step, 4, bus), step =>
            {
                var off = step.AddComponent<GetOffBusNode>();
                off.parkAre = Rig.Park("Stop", step.transform, Vector3.zero);
                off.peoplePositions = Spots(step.transform, new Vector3(5, 0, 1));
                off.busStation = Host.GameScenes.Part("Station", step.transform);
            }, Levels.Success);
            Player.Run(0.5f);
            var off = Object.FindObjectOfType<GetOffBusNode>();

            Rig.Enter(off.parkAre, Object.FindObjectOfType<CarMachineCtrl>());
            Player.Run(6f);

            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
            // The stop's park area is switched off once its step has ended.
            Assert.False(off.parkAre.gameObject.activeSelf);
            Assert.True(CarParkGameRule.single.uiCtrl.GetNowModeUI().win.activeSelf);
        }

        [Fact]
        public void AtABusStopThePassengersLeaveOneByOneWithTheDoorPanelAwayUntilTheLastIsOut()
        {
            Rig.Play(Rig.Wait);
            var stop = Host.GameScenes.Part("BusStop");
            var area = Rig.Park("Stop", stop.transform, Vector3.zero);
            var unload = area.gameObject.AddComponent<BusParkMission>();
            unload.list = new System.Collections.Generic.List<DancePeople>();
            for (int i = 0; i < 6; i++) unload.list.Add(Host.GameScenes.Person("Student").GetComponent<DancePeople>());
            var door = Host.GameScenes.Part<BusRoadInfo>("ParkCube");
            door.list = new[] { Host.GameScenes.Part("Door").transform, Host.GameScenes.Part("Out").transform };
            door.list[1].position = new Vector3(1, 0, 0);
            bool over = false;
            var listener = Host.GameScenes.Part<NotificationListener>("Listener");
            listener.onNote = () => over = true;
            // NotificationCenter delivers BusPeopleGoInOver by calling the listener's method of
            // that name, and that call sets over.
            NotificationCenter.DefaultCenter.AddObserver(listener, "BusPeopleGoInOver");
            Player.Step();
            // left is read after the first frame. Although six people were added, the asserts
            // below expect between 2 and 3 at this point.
            int left = unload.list.Count;

            // Starts unloading with the door cube as the message argument. After 1 s, exactly one
            // person has left, and the door tween has not shown yet.
            area.SendMessage("ParkOK", door.gameObject);
            Player.Run(1f);
            Assert.False(Shown("OpenBusDoor"));
            Assert.Equal(left - 1, unload.list.FindAll(p => p.gameObject.activeSelf).Count);
            // Two seconds per remaining person is enough for everyone to get out.
            Player.Run(2f * left);

            Assert.InRange(left, 2, 3);
            Assert.True(over);
            // Compares with Unity's null check for destroyed objects: the whole BusStop object is
            // gone once the last passenger is out.
            Assert.True(stop == null);
            Assert.True(Shown("OpenBusDoor"));
        }

        [Fact]
        public void TheCrowdSpawnerPlacesItsPeopleAroundItsSpotsFacingIt()
        {
            var crowd = Host.GameScenes.Part<CrowdSpawner>("Crowd");
            crowd.sizeOfCrowd = 5;
            // The only option is a Fan person built through Player.BuildAsset.
            crowd.options = new[] { Player.BuildAsset(() => Host.GameScenes.Person("Fan")) };
            Host.GameScenes.Part("Spot", crowd.transform).transform.localPosition = new Vector3(0, 0, 30);

            Player.Step();

            var people = crowd.GetComponentsInChildren<DancePeople>();
            Assert.Equal(5, people.Length);
            foreach (var person in people)
            {
                Vector3 p = person.transform.position;
                Assert.True(p.x >= 0 && p.z >= 30);
                // Each person must stand at x ≥ 0 and z ≥ 30, and must face the spawner to within
                // a dot product of 0.999.
                Assert.True(Vector3.Dot(person.transform.forward, (crowd.transform.position - p).normalized) > 0.999f);
            }
        }
    }

    /// <summary>Takes a notification from the game's NotificationCenter.</summary>
    public class NotificationListener : MonoBehaviour
    {
        public System.Action onNote;
        /// <summary>
        /// Forwards the notification to onNote and ignores its content.
        /// </summary>
        void BusPeopleGoInOver(NotificationCenter.Notification note) { onNote(); }
    }
}
