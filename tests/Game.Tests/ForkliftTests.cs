/*
 * Builds forklift levels out of small step actions that add objects and components to a step
 * GameObject. The tests check box delivery, the timed colour challenge and the loading of boxes
 * onto a forklift's forks. PlayLevel and PlayChallenge register the steps as level 1 of the
 * forklift level mode or the challenge mode, then play it and return its CarParkGameRule. Trigger
 * contacts are simulated by sending OnTriggerEnter or OnTriggerExit with a box's collider, and
 * Player.Run advances game time so that timers and the win or fail screens can take effect.
 */
using System;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ForkliftTests : GameTest
    {
        /// <summary>A drop-off area for boxes of colour id with the given slots, its timer off unless timed.</summary>
        internal static ForkliftBoxArea Area(GameObject go, int id, int slots, bool timed = false)
        {
            // ForkliftBoxArea is added after the collider, the renderer with its fresh material
            // and MatColorAnim, so those components are already on the object when the area
            // component is attached.
            go.AddComponent<BoxCollider>();
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            go.AddComponent<MatColorAnim>();
            var area = go.AddComponent<ForkliftBoxArea>();
            area.id = id;
            area.updateTime = timed;
            area.boxNumberText = Label(go, "Number");
            area.remainTimeText = Label(go, "Time");
            // One child transform per slot, named Slot0, Slot1 and so on. For example, slots = 2
            // gives Slot0 and Slot1.
            area.positions = Enumerable.Range(0, slots).Select(i => Host.GameScenes.Part("Slot" + i, go.transform).transform).ToArray();
            return area;
        }

        static Text Label(GameObject parent, string name)
        {
            // Each label is a named child carrying a Text component and a TranformScaleTween
            // component.
            var text = Host.GameScenes.Part(name, parent.transform).AddComponent<Text>();
            text.gameObject.AddComponent<TranformScaleTween>();
            return text;
        }

        /// <summary>Step: put boxes of colour 0 in an area on the ground.</summary>
        internal static Action<GameObject> Deliver(int boxes, int slots) => step =>
        {
            // The node wants its boxes on the ground, not on a plate, and its area has id 0. A box
            // of any other colour does not count, as AnAreaCountsEachBoxOfItsColourOnce shows.
            var node = step.AddComponent<ForkliftMissionNode>();
            node.needBoxNumber = boxes;
            node.isOnPlateBody = false;
            node.isOnGround = true;
            node.view = Host.GameScenes.Part("View", step.transform);
            node.forkliftBoxArea = Area(Host.GameScenes.Part("Area", step.transform), 0, slots);
        };

        /// <summary>Boxes lying in the level, of the given colours.</summary>
        internal static Action<GameObject> Boxes(params int[] ids) => step =>
        {
            // Boxes are named Box0, Box1 and so on and are tagged ForkliftBox. Each gets a
            // collider for the area and fork triggers, a rigidbody whose isKinematic the fork test
            // reads, and the id given for its position.
            for (int i = 0; i < ids.Length; i++)
            {
                var box = Host.GameScenes.Part("Box" + i, step.transform);
                box.tag = "ForkliftBox";
                box.AddComponent<BoxCollider>();
                box.AddComponent<Rigidbody>();
                var forkliftBox = box.AddComponent<ForkliftBox>();
                forkliftBox.useRendomID = false;
                forkliftBox.goods = new GameObject[0];
                forkliftBox.id = ids[i];
            }
        };

        internal static void Drop(ForkliftBox box, ForkliftBoxArea area, string message = "OnTriggerEnter")
        {
            // Sends the trigger message straight to the area with the box's collider, so no
            // physics contact is needed. The message argument chooses between entry and exit.
            area.SendMessage(message, box.GetComponent<Collider>());
        }

        /// <summary>Step: the timed colour challenge, its five areas timed 10, 20, 30, 40 and 50 s.</summary>
        static void Challenge(GameObject step)
        {
            // The mode starts with an empty area list and the five times. The areas are built for
            // ids 4 down to 0, each with four slots and its countdown on.
            var mode = step.AddComponent<ForkliftMode>();
            mode.forkliftBoxAreas = new System.Collections.Generic.List<ForkliftBoxArea>();
            mode.forkliftBoxAreasTime = new float[] { 10, 20, 30, 40, 50 };
            for (int id = 4; id >= 0; id--) Area(Host.GameScenes.Part("Area" + id, step.transform), id, 4, true);
        }

        /// <summary>Step: the level's forklift.</summary>
        static readonly Action<GameObject> Forklift = step => Rig.Bring(step, 1);

        /// <summary>The forks of the player's forklift.</summary>
        static ForkliftGoodPositionFix Forks()
        {
            // Looks only in the vehicle UserVehicles currently holds, so it finds forks only while
            // a forklift is the player's car.
            return UserVehicles.GetSington().nowUserCar.GetComponentInChildren<ForkliftGoodPositionFix>();
        }

        static CarParkGameRule PlayLevel(params Action<GameObject>[] steps)
        {
            // Registers the steps under the Level1 path of the forklift level mode before playing
            // level 1 of that mode.
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), steps);
            return Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);
        }

        static CarParkGameRule PlayChallenge(params Action<GameObject>[] steps)
        {
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1"), steps);
            return Levels.Play(GDEModeDataDataKeys.Mode_ForkliftChallenge, 1);
        }

        [Fact]
        public void PuttingTheBoxesInTheAreaWinsTheLevel()
        {
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), Levels.Start, Boxes(0, 0), Deliver(2, 2), Levels.Success);
            var rule = Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);
            Levels.Car();
            Player.Run(1);
            var area = UnityEngine.Object.FindObjectOfType<ForkliftBoxArea>();
            var boxes = UnityEngine.Object.FindObjectsOfType<ForkliftBox>();
            // Before any drop, the label reads delivered over needed, 0/2.
            Assert.Equal("0/2", area.boxNumberText.text);

            Drop(boxes[0], area);
            Player.Run(2);
            // One box of two does not win even after 2 s. The second box plus 5 s shows the 2/2
            // count and the win screen.
            Assert.False(rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Drop(boxes[1], area);
            Player.Run(5);

            Assert.Equal("2/2", area.boxNumberText.text);
            Assert.True(rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AnAreaCountsEachBoxOfItsColourOnce()
        {
            var rule = PlayLevel(Levels.Start, Boxes(0, 1), Deliver(2, 2));
            Levels.Car();
            Player.Run(1);
            var area = rule.levelInstantiateItem.GetComponentInChildren<ForkliftBoxArea>();
            var boxes = rule.levelInstantiateItem.GetComponentsInChildren<ForkliftBox>();

            // Box 1 has colour 1, so the colour-0 area ignores it. Dropping box 0 twice counts it
            // once, giving 1/2 and one completed mission.
            Drop(boxes[1], area);
            Assert.Equal("0/2", area.boxNumberText.text);
            Drop(boxes[0], area);
            Drop(boxes[0], area);
            Assert.Equal("1/2", area.boxNumberText.text);
            Assert.Equal(1, rule.ingameMission.completeMissionNumber);
            // Exit of the ignored box changes nothing. Exit of box 0 takes the count back to 0/2
            // and the completed missions back to 0.
            Drop(boxes[1], area, "OnTriggerExit");
            Assert.Equal("1/2", area.boxNumberText.text);
            Drop(boxes[0], area, "OnTriggerExit");

            Assert.Equal("0/2", area.boxNumberText.text);
            Assert.Equal(0, rule.ingameMission.completeMissionNumber);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheChallengeLastsAsLongAsItsLongestAreaTimerAndPaysTheBoxesWhenItEnds()
        {
            // Two colour-2 boxes are placed for the challenge, and money is set to 0 so that the
            // final balance equals the payout.
            var rule = PlayChallenge(Levels.Start, Challenge, Boxes(2, 2));
            Levels.Car();
            Main.Sington().GetUserData().money = 0;
            Player.Run(1);
            // After 1 s, the time lies between 48.5 and 50, so the challenge runs from 50, the
            // longest area time.
            Assert.InRange(rule.time, 48.5f, 50f);
            var area = UnityEngine.Object.FindObjectsOfType<ForkliftBoxArea>().Single(a => a.id == 2);
            var boxes = rule.levelInstantiateItem.GetComponentsInChildren<ForkliftBox>();
            // startTime is kept for comparison: two boxes dropped into area 2 must raise it by 10.
            float areaTime = area.startTime;

            Drop(boxes[0], area);
            Drop(boxes[1], area);
            Player.Run(0.5f);
            Assert.Equal(areaTime + 10, area.startTime);
            var hud = rule.uiCtrl.forkliftModeInGameUI;
            Assert.Equal("2", hud.colors[2].text);
            // Running 52 s passes the 50 s limit. The time ends at 0, the fail screen shows, the
            // summary counts 2 colour-2 boxes worth 400, and 400 is added to the zeroed balance.
            Player.Run(52);

            Assert.Equal(0f, rule.time);
            Assert.True(hud.fail.activeSelf);
            Assert.Equal("2", hud.colors_Over[2].text);
            Assert.Equal("400", hud.totalNumber_Over.text);
            Assert.Equal(400, Main.Sington().GetUserData().money);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheLevelsForkliftLoadsABoxOnItsForksAndDeliversIt()
        {
            var rule = PlayLevel(Levels.Start, Forklift, Boxes(0), Deliver(1, 1), Levels.Success);
            Player.Run(1);
            var forklift = UserVehicles.GetSington().nowUserCar.GetComponent<ForkliftMachineCtrl>();
            var forks = Forks();
            var box = rule.levelInstantiateItem.GetComponentInChildren<ForkliftBox>();

            // Entering the fork trigger marks the box as loaded and makes its rigidbody kinematic.
            // After 1.2 s, the box sits at fixPosition, physics is back on and the first alarm is
            // active.
            forks.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
            Assert.True(box.isOnForklift && box.Rigid.isKinematic);
            Player.Run(1.2f);
            Assert.Equal(forks.fixPosition.position, box.transform.position);
            Assert.False(box.Rigid.isKinematic);
            Assert.True(forklift.GetComponent<ForkliftAlarmControl>().alarms[0].activeSelf);
            // Exiting the trigger unloads the box. Dropping it into the one-slot area then wins
            // after 5 s.
            forks.SendMessage("OnTriggerExit", box.GetComponent<Collider>());
            Assert.False(box.isOnForklift);
            Drop(box, UnityEngine.Object.FindObjectOfType<ForkliftBoxArea>());
            Player.Run(5);

            Assert.True(rule.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ABoxThatWasNeverLoadedCanLeaveTheForks()
        {
            var rule = PlayChallenge(Levels.Start, Forklift, Challenge, Boxes(0, 1));
            Player.Run(1);
            var forks = Forks();
            var boxes = rule.levelInstantiateItem.GetComponentsInChildren<ForkliftBox>();

            // Both boxes enter the forks before any time passes. Each then leaves after a further
            // 1.2 s, and both must end unloaded.
            forks.SendMessage("OnTriggerEnter", boxes[0].GetComponent<Collider>());
            forks.SendMessage("OnTriggerEnter", boxes[1].GetComponent<Collider>());
            Player.Run(1.2f);
            forks.SendMessage("OnTriggerExit", boxes[0].GetComponent<Collider>());
            Player.Run(1.2f);
            forks.SendMessage("OnTriggerExit", boxes[1].GetComponent<Collider>());

            Assert.False(boxes[0].isOnForklift);
            Assert.False(boxes[1].isOnForklift);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AForkliftAlarmStaysOffWhileThePlayerDrivesAnotherVehicle()
        {
            var rule = PlayLevel(Levels.Start, Forklift, Boxes(0), Rig.Wait);
            Player.Run(0.5f);
            var alarm = UnityEngine.Object.FindObjectOfType<ForkliftAlarmControl>();
            // The forklift's alarm is fetched first, then the player switches to a truck. The
            // alarm must stay off and no target box may be reported. Only logged exceptions fail
            // the last check; other logged errors are allowed.
            Levels.Car("Truck");
            Player.Run(1);

            Assert.False(alarm.alarms[0].activeSelf);
            Assert.Null(rule.GetTargetForkliftBox());
            Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
        }
    }
}
