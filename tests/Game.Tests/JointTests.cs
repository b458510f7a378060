/*
 * Drives joint components directly on new objects. The Joint helper adds a JointItem of type T
 * with an axis, a [min, max] limit and a speed, and each test times the motion with Player.Run.
 * The tests cover a slider setting every joint of an arm to one percent, with a support turning
 * toward the boom tip. They also cover wrap-around versus limited rotation, a sequence that waits
 * only on some steps, and a stretch that measures its target and splits the extra length over
 * sections.
 */
using System.Collections.Generic;
using JointItems;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class JointTests : GameTest
    {
        /// <summary>
        /// actionLimit holds min in x and max in y. The timings below treat speed as units of the
        /// joint's value per second.
        /// </summary>
        internal static T Joint<T>(string name, Transform parent, VectorAxis.Axis axis, float min, float max, float speed) where T : JointItem
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var item = go.AddComponent<T>();
            item.actionAxis = axis;
            item.actionLimit = new Vector2(min, max);
            item.actionSpeed = speed;
            return item;
        }

        [Theory]
        [InlineData(false, 15f, 0.5f, 1.5f)]
        [InlineData(true, 45f, 1.5f, 2.5f)]
        public void ASliderDrivesEveryJointOfTheArmToItsPercent(bool reverse, float boomAngle, float slide, float piston)
        {
            var arm = new GameObject("Arm");
            var control = arm.AddComponent<JointItemTargetPercentControl>();
            control.reverseSliderValue = reverse;
            var boom = Joint<RotateLocalItem>("Boom", arm.transform, VectorAxis.Axis.X, 0, 60, 60);
            var slider = Joint<MoveLocalItem>("Slide", arm.transform, VectorAxis.Axis.Z, 0, 2, 2);
            var pistonItem = Joint<ScaleLocalItem>("Piston", arm.transform, VectorAxis.Axis.Y, 1, 3, 2);
            // The support is not in the control's list. It moves only as an item connected to the
            // boom, turning to face the tip placed 4 units out along the boom.
            var support = Joint<TowardSupportItem>("SupportRoot", arm.transform, VectorAxis.Axis.X, 0, 1, 1);
            var tip = new GameObject("Tip");
            tip.transform.SetParent(boom.transform, false);
            tip.transform.localPosition = new Vector3(0, 0, 4);
            support.targetConnect = tip.transform;
            support.transform.localPosition = new Vector3(0, -2, 0);
            boom.connectedItems.Add(support);
            control.itemList.AddRange(new JointItem[] { boom, slider, pistonItem });
            var handle = new GameObject("Slider").AddComponent<Slider>();
            // The slider calls the control on every value change.
            handle.onValueChanged.AddListener(v => control.OnSliderValueControl(handle));
            Player.Step();

            // With reverse off, 0.25 is used as is: boom 0.25 × 60 = 15 degrees, slide 0.25 × 2 =
            // 0.5, piston 1 + 0.25 × 2 = 1.5. Reversed, it acts as 0.75, giving 45, 1.5 and 2.5.
            handle.value = 0.25f;
            // Each joint covers its whole range in one second at its speed, so two seconds is
            // enough for all of them to arrive.
            Player.Run(2f);

            Assert.Equal(boomAngle, boom.transform.localEulerAngles.x, 2);
            Assert.Equal(slide, slider.transform.localPosition.z, 2);
            Assert.Equal(piston, pistonItem.transform.localScale.y, 2);
            Vector3 toTip = (tip.transform.position - support.transform.position).normalized;
            // A dot product this close to 1 means the support's forward axis points at the tip.
            Assert.True(Vector3.Dot(support.transform.forward, toTip) > 0.999f);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(360f, true)]
        [InlineData(90f, false)]
        public void AFullTurnJointKeepsTurningWhileALimitedOneStopsAtItsLimit(float max, bool stillTurning)
        {
            var body = Joint<RotateLocalItem>("Body", null, VectorAxis.Axis.Y, 0, max, 90);
            Player.Step();

            // Direction 1 with an unbounded target turns at 90 degrees a second, so 450 degrees in
            // 5 s. A 0 to 360 joint wraps and is still moving, while a 0 to 90 joint stops at 90.
            body.SetActionDirection(1, float.MaxValue);
            Player.Run(5f);

            Assert.Equal(stillTurning, body.InActionState());
            Assert.InRange(body.GetCurrentValue(), 0f, max);
            if (!stillTurning) Assert.Equal(max, body.GetCurrentValue(), 3);
        }

        [Fact]
        public void ASequenceWaitsOnlyForTheStepsThatAskAndCallsBackWhenAllHaveStopped()
        {
            var root = new GameObject("Crane");
            var a = Joint<MoveLocalItem>("A", root.transform, VectorAxis.Axis.Y, 0, 5, 1);
            var b = Joint<MoveLocalItem>("B", root.transform, VectorAxis.Axis.Y, 0, 5, 1);
            var c = Joint<MoveLocalItem>("C", root.transform, VectorAxis.Axis.Y, 0, 5, 1);
            var sequence = root.AddComponent<JointItemSequenceAction>();
            sequence.steps = new List<JointItemSequenceAction.SequenceStep>
            {
                new JointItemSequenceAction.SequenceStep { item = a, targetValue = 1 },
                new JointItemSequenceAction.SequenceStep { item = b, targetValue = 1, waitFinish = false },
                new JointItemSequenceAction.SequenceStep { item = c, targetValue = 2 },
            };
            bool done = false;
            Player.Step();

            // At speed 1, a reaches 1 at 1 s. b then starts, and because it does not wait, c
            // starts at once, so both are at 0.5 at 1.5 s. b stops at 2 s and c reaches 2 at 3 s,
            // and only then is the callback run.
            sequence.BeginSequenceAction(() => done = true);
            Player.Run(0.5f);
            Assert.Equal(new[] { 0.5f, 0f, 0f }, new[] { Round(a), Round(b), Round(c) });
            Player.Run(1f);
            Assert.Equal(new[] { 1f, 0.5f, 0.5f }, new[] { Round(a), Round(b), Round(c) });
            // At 2.7 s c is still moving, so done stays false until the check at 3.2 s.
            Player.Run(1.2f);
            Assert.False(done);
            Player.Run(0.5f);
            Assert.True(done);
            Assert.False(sequence.inSequenceActionState);
            Assert.Equal(2f, c.GetCurrentValue(), 3);
        }

        /// <summary>
        /// Rounds to one decimal so that frame-time drift does not break the equality checks.
        /// </summary>
        static float Round(JointItem item) { return (float)System.Math.Round(item.GetCurrentValue(), 1); }

        [Fact]
        public void AStretchMeasuresItsTargetAndSpreadsTheLengthOverItsSections()
        {
            var root = new GameObject("Hander");
            var line = Joint<LineItem>("Stretch", root.transform, VectorAxis.Axis.Z, 0, 0, 1);
            line.initLength = 2;
            var s1 = Joint<MoveLocalItem>("Section1", root.transform, VectorAxis.Axis.Z, 0, 3, 1);
            var s2 = Joint<MoveLocalItem>("Section2", root.transform, VectorAxis.Axis.Z, 0, 3, 1);
            line.connectedItems.AddRange(new JointItem[] { s1, s2 });
            var end = new GameObject("End");
            end.transform.position = new Vector3(0, 0, 5);
            line.targetConnect = end.transform;
            Player.Step();

            // FreshItem takes the distance of 5 to End as the current value. It sets the limit
            // from the initial length 2 up to 2 + 3 + 3 = 8, adding the sections' maxima. The 3
            // beyond the initial length is split evenly, 1.5 per section.
            line.FreshItem();

            Assert.Equal(new Vector2(2, 8), line.actionLimit);
            Assert.Equal(5f, line.GetCurrentValue(), 3);
            Assert.Equal(1.5f, s1.transform.localPosition.z, 3);
            Assert.Equal(1.5f, s2.transform.localPosition.z, 3);
        }
    }
}
