/*
 * Integration tests for the crane levels. Each test builds level steps or a yard map, plays the
 * level, and advances simulated time with Player.Run or Player.Step. It feeds stick input through
 * CnInputManager axes and then checks the crane, cargo areas, follow camera and win UI. Yard
 * registers a map factory that CraneLevelSteps loads through uteMapLoader, so Yard must be called
 * before PlayCrane plays the level. PlayCrane wraps the given steps between a start step, a step
 * that brings the truck in, and a success step. Contacts are produced by sending "OnTriggerEnter"
 * messages directly.
 */
using System;
using CnControls;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CraneTests : GameTest
    {
        /// <summary>
        /// Yard places the box at Pickup. The lift test puts its single area at Drop, which is on
        /// the opposite side along z at the same height.
        /// </summary>
        static readonly Vector3 Pickup = new Vector3(0, 1, -8.66f), Drop = new Vector3(0, 1, 8.66f);

        /// <summary>
        /// xUnit builds a fresh instance for each test, so rig input is reset before every test.
        /// </summary>
        public CraneTests() { Rig.ResetInput(); }

        /// <summary>A yard map at "CraneMap/Yard": container areas at the given spots (a "ParkCube" marks each) and a box at Pickup.</summary>
        static void Yard(params Vector3[] areas)
        {
            // Only the factory is registered here. The map is built when something loads
            // "CraneMap/Yard", and each build reuses the captured positions.
            Resources.Register("CraneMap/Yard", () =>
            {
                var map = new GameObject("Yard");
                // One area is made per position, named Area0, Area1 and so on in argument order.
                // The ordering test asserts on these names.
                for (int i = 0; i < areas.Length; i++)
                {
                    var area = Host.GameScenes.Part<ContainerArea>("Area" + i, map.transform);
                    area.transform.position = areas[i];
                    area.autoAdd = false;
                    area.container = Host.GameScenes.Part("Container", area.transform);
                    area.view = Host.GameScenes.Part("View", area.transform);
                    // The lift test hands this ParkCube collider to the crane's park-center
                    // trigger as the area's contact.
                    Host.GameScenes.Part<BoxCollider>("ParkCube", area.transform);
                }
                var box = Host.GameScenes.Part<CargoBox>("Box", map.transform);
                box.transform.position = Pickup;
                box.isCargoBox = true;
                // The height of 1 is why the cord-limit theory expects the lowest stop to rise by
                // 1 while carrying a box (7.99 empty, 6.99 loaded).
                box.cargoSize = new Vector3(1, 1, 2);
                box.gameObject.AddComponent<BoxCollider>();
                box.triggerCombos = Host.GameScenes.Part<CraneLimitTriggerCombos>("Combos", box.transform);
                return map;
            });
        }

        /// <summary>Plays a crane level: the crane truck is brought in, then the given steps, then the level is won.</summary>
        static CraneTruckMachineCtrl PlayCrane(params Action<GameObject>[] steps)
        {
            // Three slots are added for start, bring and success. Two steps give Start, Bring,
            // step0, step1, Success, which is five entries.
            var all = new Action<GameObject>[steps.Length + 3];
            all[0] = Levels.Start;
            all[1] = step => Rig.Bring(step, 0);
            steps.CopyTo(all, 2);
            all[all.Length - 1] = Levels.Success;
            // The steps are registered before Play so that playing level 1 of this mode runs them.
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1"), all);
            Levels.Play(GDEModeDataDataKeys.Mode_ForkliftChallenge, 1);
            // Half a second of play lets the bring step run before the current user car is read
            // for its crane controller.
            Player.Run(0.5f);
            return UserVehicles.GetSington().nowUserCar.GetComponent<CraneTruckMachineCtrl>();
        }

        static void CraneLevelSteps(GameObject step)
        {
            // This step loads the map Yard registered, so a test using it must call Yard first.
            step.AddComponent<uteMapLoader>().mapNames = new[] { "CraneMap/Yard" };
            var mode = step.AddComponent<CraneMode>();
            mode.loadPosition = Host.GameScenes.Part<SpriteRenderer>("LoadPosition", step.transform).transform;
            mode.containerAreas = new System.Collections.Generic.List<ContainerArea>();
        }

        /// <summary>
        /// Wait is used as a closing step so the level sits on a delay instead of reaching success
        /// while the test acts.
        /// </summary>
        static readonly Action<GameObject> Wait = step => step.AddComponent<DelayMission>().delayTime = 1000;

        /// <summary>
        /// The axis is set back to 0 afterwards so later Run calls don't keep driving the joint.
        /// </summary>
        static void Hold(string axis, float value, float seconds)
        {
            CnInputManager.SetAxis(axis, value);
            Player.Run(seconds);
            CnInputManager.SetAxis(axis, 0);
        }

        [Fact]
        public void TheCraneLiftsTheBoxIntoTheYardAreaAndFoldsAwayToWinTheLevel()
        {
            Yard(Drop);
            var truck = PlayCrane(step => step.AddComponent<ButtonCheckNode>(), CraneLevelSteps, step => step.AddComponent<FoldCraneNode>());
            var crane = truck.craneControl;

            // The change-control button opens the crane. After 4 seconds the crane is open and the
            // camera follows "CarBack2".
            truck.ui.changeControlbutton.button.onClick.Invoke();
            Player.Run(4f);
            Assert.True(crane.inOpenState);
            Assert.Equal("CarBack2", CarParkGameRule.single.followCamera.nowFollowData.name);
            // The cord is lowered before the pickup contact is sent, and the disc then holds the
            // box as its current cargo.
            Hold("CraneCordVertical", -1, 2f);
            var box = UnityEngine.Object.FindObjectOfType<CargoBox>();
            crane.disc.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
            Assert.Same(box, crane.disc.currentCargo);
            // The crane swings for 6 seconds, lowers for half a second, and settles for 2 seconds
            // before the park contact is sent.
            Hold("CraneHorizontal", 1, 6f);
            Hold("CraneCordVertical", -1, 0.5f);
            Player.Run(2f);
            var area = UnityEngine.Object.FindObjectOfType<ContainerArea>();
            // Parking is signalled with the area's ParkCube collider. The 6 seconds after it must
            // cover the area taking the box, the fold step and the win.
            crane.disc.parkCenterTrigger.SendMessage("OnTriggerEnter", area.transform.Find("ParkCube").GetComponent<Collider>());
            Player.Run(6f);

            Assert.False(area.isEmpty);
            Assert.Same(box, area.currentCargoBox);
            Assert.False(crane.inOpenState);
            Assert.True(CarParkGameRule.single.uiCtrl.GetNowModeUI().win.activeSelf);
            // One win is expected to bring Achievement2 to exactly 1.
            Assert.Equal(1f, Main.Sington().GetAchievementData("Achievement2").nowValue);
            // Any collected errors are joined into the failure message.
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Fact]
        public void FoldingTheCraneAwayReturnsToTheDrivingView()
        {
            var truck = PlayCrane(Wait);
            Player.Run(3f);

            // Two presses are made 4 seconds apart: the first opens the crane, the second folds
            // it. The camera is then expected back on "CarBack".
            truck.ui.changeControlbutton.button.onClick.Invoke();
            Player.Run(4f);
            truck.ui.changeControlbutton.button.onClick.Invoke();
            Player.Run(4f);

            Assert.False(truck.craneControl.inOpenState);
            Assert.Equal("CarBack", CarParkGameRule.single.followCamera.nowFollowData.name);

            // Opening and closing the handers directly must still leave the truck drivable
            // afterwards.
            truck.craneControl.OpenHanders();
            Player.Run(4f);
            truck.craneControl.CloseHanders();
            Player.Run(4f);
            Assert.True(truck.GetComponent<RCCCarControllerV2>().canControl);
        }

        [Fact]
        public void TheYardShowsItsLowestAreaFirstAndTheNextOneEachTimeOneIsFilled()
        {
            // Three areas are placed at heights 2, 0.3 and 0. The expected fill order is Area1,
            // Area2, Area0.
            Yard(new Vector3(0, 2, 0), new Vector3(5, 0.3f, 0), new Vector3(10, 0, 0));
            PlayCrane(CraneLevelSteps);
            Player.Run(1.5f);
            var mode = UnityEngine.Object.FindObjectOfType<CraneMode>();
            var box = UnityEngine.Object.FindObjectOfType<CargoBox>();
            var order = new System.Collections.Generic.List<string>();

            for (int i = 0; i < 3; i++)
            {
                // Each pass takes the first empty area in the mode's child order and fills it with
                // the same box. It then steps one frame so the mode can react before the next
                // lookup.
                var shown = System.Array.Find(mode.GetComponentsInChildren<ContainerArea>(), a => a.isEmpty);
                order.Add(shown.name);
                shown.SetFull(box);
                Player.Step();
            }
            // Once all three areas are full, the win screen is expected within 12 seconds.
            Player.Run(12f);

            Assert.Equal(new[] { "Area1", "Area2", "Area0" }, order);
            Assert.True(CarParkGameRule.single.uiCtrl.GetNowModeUI().win.activeSelf);
        }

        [Theory]
        [InlineData(false, 7.99f)]
        [InlineData(true, 6.99f)]
        public void TheCordStopsAboveTheGroundLessTheHeightOfTheBoxItCarries(bool carrying, float limit)
        {
            var crane = PlayCrane(Wait).craneControl;
            crane.GetComponent<CraneTruckMachineCtrl>().ui.changeControlbutton.button.onClick.Invoke();
            Player.Run(3f);
            if (carrying)
            {
                var box = Host.GameScenes.Part<CargoBox>("Box");
                box.cargoSize = new Vector3(1, 1, 2);
                box.triggerCombos = box.gameObject.AddComponent<CraneLimitTriggerCombos>();
                // The pickup is simulated by sending the box's new collider to the disc as a
                // trigger contact.
                crane.disc.SendMessage("OnTriggerEnter", box.gameObject.AddComponent<BoxCollider>());
            }

            Hold("CraneCordVertical", -1, 3f);

            // The range allows 0.01 below and 0.11 above the limit. With no box, for example, any
            // value from 7.98 to 8.10 passes.
            Assert.InRange(crane.discCrodItem.GetCurrentValue(), limit - 0.01f, limit + 0.11f);
        }

        /// <summary>
        /// Row 1: a full turn into the block keeps the body still. Row 2: the reverse turn still
        /// moves it. Row 3: turn 0.9 with raise 0.5 moves only the body. Row 4: turn 0.6 with raise
        /// 0.5 moves both.
        /// </summary>
        [Theory]
        [InlineData(1f, 0f, true, false, false)]
        [InlineData(-1f, 0f, true, true, false)]
        [InlineData(0.9f, 0.5f, false, true, false)]
        [InlineData(0.6f, 0.5f, false, true, true)]
        public void TheSticksMoveOnlyTheDominantOrUnblockedJoints(float turn, float raise, bool touching, bool bodyMoves, bool armMoves)
        {
            var crane = PlayCrane(Wait).craneControl;
            var combo = Host.GameScenes.Part<CraneLimitTriggerCombos>("DiscCombo", crane.disc.transform);
            // With this block set and a wall touching, only turning at +1 is stopped, as rows 1
            // and 2 show.
            combo.bodyRotationBlock = new Vector2(1, 0);
            crane.disc.triggerCombos = new[] { combo };
            crane.GetComponent<CraneTruckMachineCtrl>().ui.changeControlbutton.button.onClick.Invoke();
            Player.Run(3f);
            // The wall contact is sent to the combo only in the touching rows.
            if (touching) combo.SendMessage("OnTriggerEnter", Host.GameScenes.Part<BoxCollider>("Wall"));
            float body = crane.body.GetCurrentValue(), arm = crane.hander.GetCurrentValue();

            CnInputManager.SetAxis("CraneArmVertical", raise);
            Hold("CraneHorizontal", turn, 1f);
            CnInputManager.SetAxis("CraneArmVertical", 0);

            // DeltaAngle keeps a body crossing 0/360 from counting as a large move. Both joints
            // must change by more than 1 to count as moving.
            Assert.Equal(bodyMoves, Mathf.Abs(Mathf.DeltaAngle(body, crane.body.GetCurrentValue())) > 1);
            Assert.Equal(armMoves, Mathf.Abs(arm - crane.hander.GetCurrentValue()) > 1);
        }

        [Fact]
        public void ACargoStepFindsItsOwnContainAreaAndPlacesTheNearestBoxThere()
        {
            // This level runs in forklift level mode, with a cargo mission node instead of a crane
            // truck.
            var path = Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1");
            Levels.Register(path, Levels.Start, step =>
            {
                var node = step.AddComponent<CargoBoxMissionNode>();
                node.view = Host.GameScenes.Part("View", step.transform);
                node.CargoArea = Host.GameScenes.Part("CargoArea", step.transform);
                node.isOnPlateBody = false;
                node.forceParkOK = true;
                var area = Host.GameScenes.Part<ContainerArea>("ContainArea", step.transform);
                area.autoAdd = area.sendMassage = false;
                area.container = Host.GameScenes.Part("Container", area.transform);
                // This is the only box in the level, so it is the nearest one the node can place.
                Host.GameScenes.Part<CargoBox>("Box", step.transform).transform.position = new Vector3(0, 0, 3);
            }, Levels.Success);
            Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);

            Player.Run(3f);

            // Inactive children are included in the search for the area.
            var placed = CarParkGameRule.single.levelInstantiateItem.GetComponentInChildren<ContainerArea>(true);
            Assert.False(placed.isEmpty);
            // A placed box must end up parented under the area's container.
            Assert.Equal(placed.container.transform, placed.currentCargoBox.transform.parent);
            Assert.True(CarParkGameRule.single.uiCtrl.GetNowModeUI().win.activeSelf);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void TheCraneWinShowsANewCollectionOnlyTheFirstTimeTheLevelIsDone(bool doneBefore, bool shown)
        {
            // The story-line level and its completed flag are set before Play. The win screen
            // shows the new-collection badge only when the flag was false.
            Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_StoryLine).nowlevel = 1;
            ModeInfo.GetSington().nowModeType = GDEModeDataDataKeys.Mode_StoryLine;
            Main.Sington().GetNowModeLevelData(1).isCompleted = doneBefore;
            Levels.Play(GDEModeDataDataKeys.Mode_StoryLine, 1);

            // The success step is started directly instead of being reached through earlier steps.
            Host.GameScenes.Part<SuccessNode>("LastStep").MissionStart();
            Player.Run(5f);

            var hud = (CraneModeInGameUI)CarParkGameRule.single.uiCtrl.GetNowModeUI();
            Assert.True(hud.win.activeSelf);
            Assert.Equal(shown, hud.getNewCollection.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnAnimatorStepWaitsForTheCraneOnlyWhenItMustFinish(bool mustFinish)
        {
            // The node and the animator item are paired by this id, and each case uses its own.
            int id = mustFinish ? 901 : 902;
            MoveLocalItem joint = null;
            PlayCrane(step =>
            {
                var node = step.AddComponent<CraneAnimatorNode>();
                node.itemId = id;
                node.requireFinishAction = mustFinish;
                var item = Host.GameScenes.Part<CraneAnimatorItem>("Animator", step.transform);
                item.itemId = id;
                var sequence = item.gameObject.AddComponent<JointItems.JointItemSequenceAction>();
                joint = JointTests.Joint<MoveLocalItem>("Jib", item.transform, VectorAxis.Axis.Y, 0, 5, 1);
                // The sequence drives the joint to 2.
                sequence.steps.Add(new JointItems.JointItemSequenceAction.SequenceStep { item = joint, targetValue = 2 });
                item.actionList.Add(sequence);
            }, Wait);
            var animator = UnityEngine.Object.FindObjectOfType<CraneAnimatorNode>();
            while (!animator.isActive) Player.Step();

            Player.Run(1f);
            // One second in, the node is still active only when it must wait for the crane to
            // finish. By 2.5 seconds it has ended either way, with the joint at 2 to three
            // decimals.
            Assert.Equal(mustFinish, animator.isActive);
            Player.Run(1.5f);

            Assert.False(animator.isActive);
            Assert.Equal(2f, animator.targetItem.GetComponentInChildren<MoveLocalItem>().GetCurrentValue(), 3);
        }

        [Fact]
        public void AToggleStepOpensTheListedSidesOfItsContainerAndALaterOneClosesThem()
        {
            ContainControlNode contain = null;
            PlayCrane(step =>
            {
                contain = Host.GameScenes.Part<ContainControlNode>("Contain", step.transform);
                // containId 3 links this container to both toggle steps.
                contain.containId = 3;
                for (int i = 0; i < 3; i++) contain.sideItems.Add(Host.GameScenes.Part("Side" + i, contain.transform));
                var open = step.AddComponent<ContainToggleNode>();
                open.containId = 3;
                open.targetStateFlag = true;
                // Listing side 1 makes the first toggle hide only Side1. The later toggle keeps
                // the default target flag and shows all sides again.
                open.openSideIds.Add(1);
                open.isAutoComplete = true;
            }, step => step.AddComponent<DelayMission>().delayTime = 2, step => step.AddComponent<ContainToggleNode>().containId = 3, Wait);
            var sides = UnityEngine.Object.FindObjectOfType<ContainControlNode>().sideItems;

            Player.Run(1f);
            Assert.Equal(new[] { true, false, true }, sides.ConvertAll(x => x.activeSelf));
            Player.Run(2f);

            Assert.Equal(new[] { true, true, true }, sides.ConvertAll(x => x.activeSelf));
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }
    }
}
