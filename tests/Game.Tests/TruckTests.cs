/*
 * Checks truck missions: hooking and towing a trailer, parking on a plane or a car carrier and
 * driving off, and freezing a truck body. Each test builds a forklift level through Rig.Play from
 * step builders that add mission nodes, park areas and truck bodies. It then drives by setting
 * CnInputManager axes, triggers park areas with Rig.Enter, and runs game time. The assertions
 * cover parenting, rigidbody mass and kinematic state, the follow camera, and collected errors.
 */
using CnControls;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TruckTests : GameTest
    {
        [Fact]
        public void TheTruckHooksTheTrailerTowsItAndLeavesItAtTheYardCountingTheDistance()
        {
            var prefab = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            // The steps are: bring the truck as carType 4; a start node leading to the mode and
            // the hook; a yard unlock area 60 ahead; and Wait.
            Rig.Play(step => Rig.Bring(step, 4, prefab), step =>
            {
                var start = step.AddComponent<NoUseNode>();
                var mode = Host.GameScenes.Part<TruckMode>("Mode", step.transform);
                var hook = Host.GameScenes.Part<GetBodyNode>("Hook", step.transform);
                // The hook's park area sits 6 units behind the hook node along z.
                hook.parkAre = Rig.Park("HookArea", hook.transform, new Vector3(0, 0, -6));
                // The NoUseNode lists both TruckMode and GetBodyNode as its next nodes.
                start.nextNodes.AddRange(new MissionNode[] { mode, hook });
                var body = Host.GameScenes.TruckBody("Trailer");
                body.transform.SetParent(step.transform, false);
                // body.pos is set to 12 units back along z.
                body.pos = new Vector3(0, 0, -12);
            }, step => step.AddComponent<UnlockBodyNode>().parckAre = Rig.Park("YardArea", step.transform, new Vector3(0, 0, 60)), Rig.Wait);
            Player.Run(1f);
            var truck = Object.FindObjectOfType<CarMachineCtrl>();
            var trailer = Object.FindObjectOfType<Trailer>();
            var mode = Object.FindObjectOfType<TruckMode>();
            var yard = Object.FindObjectOfType<UnlockBodyNode>();
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));

            // Entering the hook area connects the trailer. The truck becomes its parent and the
            // camera switches to CarBack_Far.
            Rig.Enter(Object.FindObjectOfType<GetBodyNode>().parkAre, truck);
            Player.Run(0.5f);
            Assert.Same(trailer.gameObject, truck.GetComponent<PartyBus>().nowConnetBody);
            Assert.Same(truck.transform, trailer.transform.parent);
            Assert.Equal("CarBack_Far", CarParkGameRule.single.followCamera.nowFollowData.name);
            // The truck's left indicator button also lights the trailer's left back light.
            Rig.Press(truck.ui.leftFlashButton);
            Player.Run(0.1f);
            Assert.True(trailer.leftBackLight.activeSelf);
            // The trailer's offset from the truck is recorded before driving, to check that towing
            // keeps it fixed.
            Vector3 from = truck.transform.position, gap = trailer.transform.position - from;
            CnInputManager.SetAxis("Vertical", 1);
            // Full throttle runs for 4 s, then the throttle is released and Jump is held for 2 s.
            Player.Run(4f);
            CnInputManager.SetAxis("Vertical", 0);
            CnInputManager.SetAxis("Jump", 1);
            Player.Run(2f);
            // The gap is exactly unchanged because the trailer rides as a child of the truck.
            Assert.Equal(gap, trailer.transform.position - truck.transform.position);
            // runDistance is the straight distance driven divided by 1000, compared to 3 decimals;
            // for example, 40 units gives 0.04.
            Assert.Equal((truck.transform.position - from).magnitude / 1000, mode.runDistance, 3);
            Rig.Enter(yard.parckAre, truck);
            Player.Run(2.5f);

            // After the yard, the trailer is unhooked and unparented, it has a dynamic rigidbody
            // of mass 2000, and the yard node is inactive.
            Assert.Null(truck.GetComponent<PartyBus>().nowConnetBody);
            Assert.Null(trailer.transform.parent);
            Assert.False(trailer.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(2000f, trailer.GetComponent<Rigidbody>().mass);
            Assert.False(yard.isActive);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AVehicleParkedOnACarrierAndDrivenOffKeepsItsOwnMass(bool onPlane)
        {
            var prefab = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            Rig.Play(step => Rig.Bring(step, 4, prefab), step =>
            {
                // Without a plane, this step is only an empty node. With a plane, the truck must
                // first hook a trailer.
                if (!onPlane) { step.AddComponent<NoUseNode>(); return; }
                var hook = step.AddComponent<GetBodyNode>();
                hook.parkAre = Rig.Park("HookArea", step.transform, new Vector3(0, 0, -6));
                Host.GameScenes.TruckBody("Trailer").transform.SetParent(step.transform, false);
            }, step =>
            {
                // The carrier is either a plane or a CarCarrier truck body, and both are parented
                // to the step.
                Component carrier = onPlane ? (Component)Host.GameScenes.Plane("Plane") : Host.GameScenes.TruckBody("CarCarrier");
                carrier.transform.SetParent(step.transform, false);
                // The carrier has a single cell at its own transform.
                carrier.GetComponent<ContainInfo>().cellPosition = new[] { carrier.transform };
                var park = step.AddComponent<ParkVehicleNode>();
                park.parckAre = Rig.Park("Deck", step.transform, Vector3.zero);
                // The ParkOKEvent is added on the deck's own object.
                park.parkOKEvent = park.parckAre.gameObject.AddComponent<ParkOKEvent>();
                park.isOnGround = false;
                park.isOnTruck = !onPlane;
                park.isOnPlane = onPlane;
            }, step =>
            {
                // The flags tell the node whether the vehicle comes off a plane or off a truck.
                var drive = step.AddComponent<ChangeUserVehicleNode>();
                drive.isFromPlane = onPlane;
                drive.isFromTruck = !onPlane;
            }, Rig.Wait);
            Player.Run(1f);
            var truck = Object.FindObjectOfType<CarMachineCtrl>();
            // The hook is triggered only in the plane case, because only that case has a hook
            // node.
            if (onPlane) Rig.Enter(Object.FindObjectOfType<GetBodyNode>().parkAre, truck);
            Player.Run(1.5f);
            Rig.Enter(Object.FindObjectOfType<ParkVehicleNode>().parckAre, truck);
            Player.Run(3f);

            // After the ride, the truck is the user car again with a dynamic body and its own mass
            // of 2000. A frozen body has mass 1, as the freeze test shows.
            Assert.Same(truck.gameObject, UserVehicles.GetSington().nowUserCar);
            Assert.False(truck.Rigid.isKinematic);
            Assert.Equal(2000f, truck.Rigid.mass);
            if (onPlane)
            {
                // In the plane case, the towed trailer must also be dynamic with mass 2000.
                var trailer = truck.GetComponent<PartyBus>().nowConnetBody.GetComponent<Rigidbody>();
                Assert.False(trailer.isKinematic);
                Assert.Equal(2000f, trailer.mass);
            }
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(true, 1f)]
        [InlineData(false, 2000f)]
        public void AFreezeStepLocksTheTruckBodyAndAnUnfreezeStepLetsItRoll(bool freeze, float mass)
        {
            // The steps are: a trailer with a 0.2 s delay, then the freeze or unfreeze node, then
            // Wait.
            Rig.Play(step =>
            {
                Host.GameScenes.TruckBody("Trailer").transform.SetParent(step.transform, false);
                step.AddComponent<DelayMission>().delayTime = 0.2f;
            }, step => step.AddComponent<FreezeTruckBodyNode>().isFreeze = freeze, Rig.Wait);

            Player.Run(1f);

            var body = Object.FindObjectOfType<Trailer>().GetComponent<Rigidbody>();
            // freeze true gives a kinematic body of mass 1, and freeze false leaves a dynamic body
            // of mass 2000.
            Assert.Equal(freeze, body.isKinematic);
            Assert.Equal(mass, body.mass);
        }
    }
}
