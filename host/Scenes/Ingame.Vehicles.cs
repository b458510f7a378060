// The level's vehicles and world: camera presets and views, bus passengers, traffic, and the vehicles and props the game loads.
using FluffyUnderware.Curvy;
using JointItems;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// Every camera name that the vehicle builders in this file pass to Vehicle or to a camera
        /// override appears in this list.
        /// </summary>
        static readonly string[] VehicleCameras = { "CarBack", "CarBack_Far", "CarBack2", "FristCamera", "Cam2", "Side", "PlaneInside" };

        /// <summary>
        /// This runs against what IngameCore left: it finds the CarParkGameRule in the scene and
        /// uses its followCamera, trafficSystem and uiCtrl, so with no rule present the first use
        /// of rule throws a NullReferenceException.
        /// </summary>
        static partial void IngameVehicles()
        {
            var rule = Object.FindObjectOfType<CarParkGameRule>();
            var follow = rule.followCamera;
            // A preset is added only when ReturnCamera finds none, so names IngameCore already
            // added, such as "CarBack", are not doubled.
            foreach (var name in VehicleCameras)
                if (follow.ReturnCamera(name) == null) follow.cameraList.Add(new SmoothFollowData { name = name });
            var cameras = Part<CamerasCollect>("Cameras", null);
            // The main camera is placed under the follow rig's "AnchorPoint" child, which
            // IngameCore makes; it is looked up by that name.
            cameras.mainCamera = Part<Camera>("Camera", follow.transform.Find("AnchorPoint"));
            cameras.mainCamera.tag = "MainCamera";
            cameras.planeCamera = Part<Camera>("PlaneCamera", cameras.transform);
            cameras.planeCamera.tag = "MainCamera";
            // The plane camera is also tagged MainCamera but starts inactive, so at start the main
            // camera is the only active one of the two.
            cameras.planeCamera.gameObject.SetActive(false);
            cameras.rotaCamera = Part<Camera>("RotaCamera", follow.touchRotate);
            cameras.mainCamera_F = Part("MainCamera_F", cameras.transform);

            rule.skyCurvy = Part<SkyCurvy>("SkyCurvy", null);
            // The sky road runs at height 50 and is the single road of the SkyCurvy.
            rule.skyCurvy.roads = new[] { LoopRoad("SkyRoad", rule.skyCurvy.transform, 50) };
            // The traffic's car list, left empty by IngameCore, now holds one asset built from
            // NpcCarPrefab.
            rule.trafficSystem.cars = new[] { Player.BuildAsset(NpcCarPrefab) };
            LoopRoad("Road", rule.trafficSystem.transform, 0);
            // The ground road is made at height 0 before "CreatPoints" is sent, so the traffic
            // system already has it as a child when the message arrives.
            rule.trafficSystem.SendMessage("CreatPoints");

            var bus = Part<BusContainer>("BusContainer", null);
            var loader = Part<PeoplePrefabLoader>("PeoplePrefabLoader", bus.transform);
            bus.peoplePrefabLoader = loader.gameObject;
            // The "Persons/Student" and "Persons/Teacher" names are those VehiclePrefabs registers
            // with Person, which adds the DancePeople component read here.
            loader.dancePeoplePrefabList_Student.Add(Resources.Load<GameObject>("Persons/Student").GetComponent<DancePeople>());
            loader.dancePeoplePrefabList_Teacher.Add(Resources.Load<GameObject>("Persons/Teacher").GetComponent<DancePeople>());
            var count = Part<NodeCalculate>("BusPeopleCount", rule.uiCtrl.transform);
            count.showtext = count.gameObject.AddComponent<Text>();
            // Each of these eight objects is named after its tween id and parented under the UI
            // controller.
            foreach (var id in new[] { "OpenBusDoor", "OpenBackDoor", "Door", "TruckDoor1", "PlaneDoor", "CheckPointAnimation", "UIBusInfo", "SpeedLine" })
                Part<milaTor.Widget.UITween>(id, rule.uiCtrl.transform).tweenId = id;
        }

        static partial void VehiclePrefabs()
        {
            // For each garage car name both paths are registered, but the builders ignore the car:
            // every "Bus/ConstructionCrane/..." gives the same crane truck and every
            // "Bus/Forklift/..." the same forklift.
            foreach (var car in new[] { "car1", "car2", "car3" })
            {
                // A builder delegate is registered rather than a finished object.
                Resources.Register("Bus/ConstructionCrane/" + car, () => CraneTruck("ConstructionCrane").gameObject);
                Resources.Register("Bus/Forklift/" + car, () => Forklift("Forklift").gameObject);
            }
            Resources.Register("CarTriggerPoint", () =>
            {
                // The box collider is added through the GameObject constructor, so GetComponent
                // finds it to mark it as a trigger.
                var point = new GameObject("CarTriggerPoint", typeof(BoxCollider)).AddComponent<CreatCarTrigger>();
                point.GetComponent<BoxCollider>().isTrigger = true;
                return point.gameObject;
            });
            foreach (var road in new[] { "0Road", "90Road" })
                Resources.Register("RoadMapData/" + road, () => RoadMapData(road == "90Road"));
            foreach (var person in new[] { "Student", "Teacher" })
                Resources.Register("Persons/" + person, () => Person(person));
        }

        /// <summary>
        /// A square loop road from the origin, 200 m a side, at height: a control point every 50 m, the last one
        /// back on the first, where its TrafficPointInfo leads on.
        /// </summary>
        static CurvySpline LoopRoad(string name, Transform parent, float height)
        {
            // Seventeen points, i = 0..16: four steps of 50 along each side give CP0 (0,h,0), CP4
            // (0,h,200), CP8 (200,h,200), CP12 (200,h,0) and CP16 back on (0,h,0). The i / 4 % 4
            // index stays in range at i = 16, whose move is never used.
            var road = Part<CurvySpline>(name, parent);
            var sides = new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left };
            var point = Vector3.up * height;
            for (int i = 0; i <= 16; i++)
            {
                Part<CurvySplineSegment>("CP" + i, road.transform).transform.position = point;
                point += sides[i / 4 % 4] * 50;
            }
            // The link from the last control point to the first closes the loop for traffic.
            road.LastVisibleControlPoint.gameObject.AddComponent<TrafficPointInfo>().nextSegments.Add(road.FirstVisibleControlPoint);
            return road;
        }

        /// <summary>The tiles' exits by entry side: straight on or turned, by rotation.</summary>
        static GameObject RoadMapData(bool is90)
        {
            // Two entry sides are described; turn shifts every exit rotation. With is90, entering
            // along (0,1) exits straight at 90 or turned to (1,0) at 180, and entering along (1,0)
            // exits at 180 or to (0,-1) at 270; without it the same exits read 0/90 and 90/180.
            var map = new GameObject(is90 ? "90Road" : "0Road").AddComponent<Map>();
            map.is90 = is90;
            float turn = is90 ? 90 : 0;
            map.mapDatas = new[]
            {
                new MapData { inMap = new Vector2(0, 1), outRotate = new[] { turn, turn + 90 }, outMap = new[] { new Vector2(0, 1), new Vector2(1, 0) } },
                new MapData { inMap = new Vector2(1, 0), outRotate = new[] { turn + 90, turn + 180 }, outMap = new[] { new Vector2(1, 0), new Vector2(0, -1) } },
            };
            return map.gameObject;
        }

        /// <summary>A passenger: DancePeople (named for the "Persons/" prefab) with its Animator.</summary>
        public static GameObject Person(string name)
        {
            // The Animator comes through the GameObject constructor, so it exists before
            // DancePeople is added.
            var person = new GameObject(name, typeof(Animator)).AddComponent<DancePeople>();
            person.name = name;
            return person.gameObject;
        }

        static GameObject NpcCarPrefab()
        {
            // The NPC car gets a rigidbody, a box collider, a "Ray" child and an empty (not null)
            // wheel array.
            var car = new GameObject("NpcCar", typeof(Rigidbody), typeof(BoxCollider)).AddComponent<NpcCar>();
            car.ray = Part("Ray", car.transform).transform;
            car.wheels = new Transform[0];
            return car.gameObject;
        }

        /// <summary>
        /// A driven vehicle's root: rigidbody, car controller and its addition brake, the "ParkCube" marker the
        /// triggers look for, tagged "Player", with its machine control of type T and camera list.
        /// </summary>
        public static T Vehicle<T>(string name, VehicleMachineCtrl.VehicleType type, params string[] cameras) where T : VehicleMachineCtrl
        {
            // Both the root and its "ParkCube" child are tagged "Player", and the brake is pointed
            // at the controller on the same root.
            var root = new GameObject(name, typeof(Rigidbody), typeof(RCCCarControllerV2));
            root.tag = "Player";
            var park = Part<BoxCollider>("ParkCube", root.transform);
            park.tag = "Player";
            root.AddComponent<VehicleAdditionBrake>().targetCar = root.GetComponent<RCCCarControllerV2>();
            // The machine control T is added last, after the controller and brake it sits beside;
            // the camera names are stored as given.
            var ctrl = root.AddComponent<T>();
            ctrl.VType = type;
            ctrl.cameraList = cameras;
            return ctrl;
        }

        /// <summary>
        /// A truck, bus or small car with its lights, wipers, dashboard and control panel, the range that meets the
        /// traffic ("CarMainTrigger"), its turn and stop lamps and its wheels.
        /// </summary>
        public static CarMachineCtrl Car(string name, VehicleMachineCtrl.VehicleType type = VehicleMachineCtrl.VehicleType.Truck)
        {
            // The type defaults to Truck, and isTruck is true only for that type, so a bus or
            // small car built here is not a truck.
            var car = Vehicle<CarMachineCtrl>(name, type, "CarBack", "FristCamera", "Cam2");
            var t = car.transform;
            car.gameObject.AddComponent<PartyBus>();
            car.isTruck = type == VehicleMachineCtrl.VehicleType.Truck;
            car.leftBackLight = Part("LeftLight", t);
            car.rightBackLight = Part("RightLight", t);
            car.backRunLight = Part("BackLight", t);
            car.breakLight = Part("BreakLight", t);
            car.nearLight = Part("NearLight", t);
            car.farLight = Part("FarLight", t);
            car.swperRight = Part("WiperRight", t).transform;
            car.swperLeft = Part("WiperLeft", t).transform;
            car.drivePerson = Part("Driver", t);
            // The dashboard images, texts, needles, steering wheel and radio all hang under one
            // "Cab" child.
            var cab = Part("Cab", t).transform;
            car.leftFlashUiLight = Part<Image>("LeftFlash", cab);
            car.rightFlashUiLight = Part<Image>("RightFlash", cab);
            car.nearUiLight = Part<Image>("NearLight", cab);
            car.farUiLight = Part<Image>("FarLight", cab);
            car.noLightUi = Part<Image>("NoLight", cab);
            car.dirText = Part<Text>("Dir", cab);
            car.speedText = Part<Text>("Speed", cab);
            car.steeringWheel = Part("SteeringWheel", cab).transform;
            car.insideSpeedArrow = Part("SpeedArrow", cab).transform;
            car.insideRpmArrow = Part("RpmArrow", cab).transform;
            car.insideWaterArrow = Part("WaterArrow", cab).transform;
            car.radioui = Part<CarInsideRadio>("Radio", cab);
            car.radioui.bars = new[] { Part<RectTransform>("Bar1", car.radioui.transform), Part<RectTransform>("Bar2", car.radioui.transform) };
            // Each car gets its own panel built by ControlPanel as its contrlUIPrefab.
            car.contrlUIPrefab = ControlPanel<TruckUi>("TruckUI").gameObject;
            Part<BoxCollider>("CarMainTrigger", t).isTrigger = true;
            var lamps = car.gameObject.AddComponent<CarLightsCtrl>();
            lamps.leftLight = new[] { Part("LeftTurnLight", t) };
            lamps.rightLight = new[] { Part("RightTurnLight", t) };
            lamps.breakLight = new[] { Part("StopLight", t) };
            // One front wheel steers, one back wheel drives, and allWheels lists those same two
            // colliders; motor torque 100, brake torque 500, steering up to 30 degrees.
            var wheels = car.gameObject.AddComponent<VehicleControl>();
            wheels.steeringWheels = new[] { Part<WheelCollider>("FrontWheel", t) };
            wheels.capstanWheels = new[] { Part<WheelCollider>("BackWheel", t) };
            wheels.allWheels = new[] { wheels.steeringWheels[0], wheels.capstanWheels[0] };
            wheels.wheelObjects = new GameObject[0];
            wheels.motorTorque = 100;
            wheels.brakeTorque = 500;
            wheels.maxSteeringAngle = 30;
            return car;
        }

        /// <summary>A truck body to hook: a trailer ("TruckBody" hold) with its tail lights.</summary>
        public static Trailer TruckBody(string name)
        {
            // The trailer body gets a VehicleMachineCtrl through the constructor but not through
            // Vehicle, so it has no car controller or brake and is tagged "TruckBody" rather than
            // "Player"; its mass is set to 2000.
            var body = new GameObject(name, typeof(Rigidbody), typeof(VehicleMachineCtrl));
            body.tag = "TruckBody";
            body.GetComponent<Rigidbody>().mass = 2000;
            var hold = body.AddComponent<ContainInfo>();
            // The hold starts with no cell triggers and an empty list of carried vehicles, never
            // null.
            hold.cellTriggers = new ParkTriger[0];
            hold.InBodyCar = new System.Collections.Generic.List<VehicleMachineCtrl>();
            var trailer = body.AddComponent<Trailer>();
            trailer.center = Part("Center", body.transform).transform;
            trailer.leftBackLight = Part("LeftLight", body.transform);
            trailer.rightBackLight = Part("RightLight", body.transform);
            trailer.backRunLight = Part("BackLight", body.transform);
            trailer.breakLight = Part("BreakLight", body.transform);
            return trailer;
        }

        /// <summary>
        /// The plane: flight model, body (under "Uper", breaking off when destroyed) and its hit, fire and explosion
        /// effects, cargo hold ("Plane" body), door animation and the camera spot at the door.
        /// </summary>
        public static PlaneMachineCtrl Plane(string name)
        {
            // The plane passes "PlaneInside" as its second camera, one of the presets
            // IngameVehicles ensures exist.
            var plane = Vehicle<PlaneMachineCtrl>(name, VehicleMachineCtrl.VehicleType.AirCraft, "CarBack", "PlaneInside");
            var t = plane.transform;
            plane.gameObject.AddComponent<AirCraftController>();
            var state = plane.gameObject.AddComponent<AirCraftState>();
            state.uper = Part("Uper", t).transform;
            // The only breakable body is the "Body" collider under "Uper".
            state.breakBodys = new[] { Part<BoxCollider>("Body", state.uper).gameObject };
            state.center = Part("Center", t).transform;
            // Each effect is a bare named object passed through Player.BuildAsset.
            state.hitEffect = Player.BuildAsset(() => new GameObject("HitEffect"));
            state.fireEffct = Player.BuildAsset(() => new GameObject("FireEffect"));
            state.expoEffct = Player.BuildAsset(() => new GameObject("Explosion"));
            var hold = plane.gameObject.AddComponent<ContainInfo>();
            hold.bodyName = "Plane";
            hold.cellTriggers = new ParkTriger[0];
            hold.InBodyCar = new System.Collections.Generic.List<VehicleMachineCtrl>();
            plane.gameObject.AddComponent<Animator>();
            plane.gameObject.AddComponent<PlaneDoorAnim>();
            plane.cameraTarget_Door = Part("DoorCamera", t).transform;
            // The door camera spot carries an override that asks for the "Cam2" preset at distance
            // 25.
            plane.cameraTarget_Door.gameObject.AddComponent<OverrideLanvozaCamera>().cameraData = new SmoothFollowData { name = "Cam2", distance = 25 };
            plane.contrlUIPrefab = new GameObject("PlaneUI", typeof(RectTransform));
            return plane;
        }

        /// <summary>
        /// The forklift: drives like a truck; its lift carries the forks that load a box, and its guide ring and
        /// alarm follow the nearest box.
        /// </summary>
        public static ForkliftMachineCtrl Forklift(string name)
        {
            var lift = Vehicle<ForkliftMachineCtrl>(name, VehicleMachineCtrl.VehicleType.ForkLift, "CarBack", "Cam2");
            var t = lift.transform;
            lift.leftBackLight = Part("LeftLight", t);
            lift.rightBackLight = Part("RightLight", t);
            lift.backRunLight = Part("BackLight", t);
            lift.breakLight = Part("BreakLight", t);
            lift.steeringWheel = Part("SteeringWheel", t).transform;
            lift.contrlUIPrefab = ControlPanel<ForkliftUI>("ForkliftUI").gameObject;
            var control = lift.forkliftControl = lift.gameObject.AddComponent<ForkliftControl>();
            // The lift joint moves along local Y between 0 and 3 and is the only entry in
            // liftItems.
            control.liftMoveItem = VeJoint<MoveLocalItem>("Lift", t, VectorAxis.Axis.Y, 0, 3);
            control.liftItems.Add(control.liftMoveItem);
            // Both fork cameras sit on children made with the extra false argument, unlike the
            // other parts.
            control.onTruckCamera = Part("OnTruckCamera", t, false).AddComponent<Camera>();
            control.onGroundCamera = Part("OnGroundCamera", t, false).AddComponent<Camera>();
            // The forks are parented under the lift joint, so they move with it.
            var forks = Part<ForkliftGoodPositionFix>("Forks", control.liftMoveItem.transform);
            forks.fixPosition = Part("FixPosition", forks.transform).transform;
            var alarm = lift.gameObject.AddComponent<ForkliftAlarmControl>();
            alarm.quanLookAt = Part<QuanLookAt>("GuideRing", t);
            alarm.alarms.Add(Part("Alarm", t));
            return lift;
        }

        /// <summary>The crane truck: drives like a truck, and its crane unfolds, turns, raises, and lowers its cord.</summary>
        public static CraneTruckMachineCtrl CraneTruck(string name)
        {
            var truck = Vehicle<CraneTruckMachineCtrl>(name, VehicleMachineCtrl.VehicleType.Crane, "CarBack", "Cam2");
            var t = truck.transform;
            truck.leftBackLight = Part("LeftLight", t);
            truck.rightBackLight = Part("RightLight", t);
            truck.backRunLight = Part("BackLight", t);
            truck.breakLight = Part("BreakLight", t);
            truck.nearLight = Part("NearLight", t);
            truck.farLight = Part("FarLight", t);
            truck.swperRight = Part("WiperRight", t).transform;
            truck.swperLeft = Part("WiperLeft", t).transform;
            var ui = ControlPanel<CraneUI>("CraneUI");
            ui.changeControlbutton = StateButton("ChangeControlButton", ui.transform);
            // The crane control root is made with the false argument and the run control root
            // without it, the two groups the change-control button swaps between.
            ui.craneControlRoot = Part("CraneControl", ui.transform, false);
            ui.runControlRoot = Part("RunControl", ui.transform);
            truck.contrlUIPrefab = ui.gameObject;

            var crane = truck.craneControl = truck.gameObject.AddComponent<CraneControl>();
            crane.craneRotationItemSpeed = new Vector2(30, 20);
            crane.handerStretchItemSpeed = new Vector2(1, 3);
            crane.craneRootItem = Part("CraneRoot", t).transform;
            // Joint chain: the body turns about Y from 0 to 360 and sits 3 up on the crane root;
            // the arm ("Hander") under it tilts about X from 0 to 80; the arm tip lies 10 back
            // along the arm's local Z.
            crane.body = VeJoint<RotateLocalItem>("Body", crane.craneRootItem, VectorAxis.Axis.Y, 0, 360);
            crane.body.transform.localPosition = new Vector3(0, 3, 0);
            crane.hander = VeJoint<RotateLocalItem>("Hander", crane.body.transform, VectorAxis.Axis.X, 0, 80);
            crane.discArmConnectTarget = Part("ArmTip", crane.hander.transform).transform;
            crane.discArmConnectTarget.localPosition = new Vector3(0, 0, -10);
            crane.discArmConnectRoot = Part("CordRoot", crane.craneRootItem).transform;
            // The cord root is turned 180 degrees about X, so its local +Y points down and the
            // cord's 0 to 30 travel along Y lowers it.
            crane.discArmConnectRoot.localEulerAngles = new Vector3(180, 0, 0);
            crane.discCrodItem = VeJoint<MoveLocalItem>("Cord", crane.discArmConnectRoot, VectorAxis.Axis.Y, 0, 30);
            crane.disc = Part<DiscControl>("Disc", crane.craneRootItem);
            crane.disc.parkCenterTrigger = Part<ParkTriger>("ParkCenter", crane.disc.transform);
            crane.disc.discShadow = Part("Shadow", crane.disc.transform);
            crane.moveSound = Part<AudioSource>("MoveSound", t);
            // Arguments alternate joint and int target. Opening tilts the arm to 30 and then runs
            // the cord out to 3; closing lists the cord first, then the body and the arm, each
            // back to 0.
            crane.openCraneSequenceAction = VeSequence("Open", t, crane.hander, 30, crane.discCrodItem, 3);
            crane.closeCraneSequenceAction = VeSequence("Close", t, crane.discCrodItem, 0, crane.body, 0, crane.hander, 0);
            return truck;
        }

        /// <summary>The control panel a vehicle makes from its contrlUIPrefab: the buttons and dashboard of TruckUi.</summary>
        static T ControlPanel<T>(string name) where T : TruckUi
        {
            // RectTransform and CarControlUI come through the constructor before T; T must derive
            // from TruckUi, so the forklift and crane panels get these same fields.
            var ui = new GameObject(name, typeof(RectTransform), typeof(CarControlUI)).AddComponent<T>();
            var t = ui.transform;
            ui.twoFlashButton = StateButton("TwoFlash", t);
            ui.leftFlashButton = StateButton("LeftFlash", t);
            ui.rightFlashButton = StateButton("RightFlash", t);
            ui.wiperButton = StateButton("Wiper", t);
            ui.carLightButton = StateButton("CarLight", t);
            ui.engineButton = StateButton("Engine", t);
            ui.audioButton = StateButton("Audio", t);
            ui.trumpetButton = Part<Button>("Trumpet", t);
            ui.cameraButton = Part<Button>("Camera", t);
            ui.dirText = Part<Text>("Dir", t);
            ui.speedText = Part<Text>("Speed", t);
            ui.audioMusicText = Part<Text>("Music", t);
            ui.speedArrow = Part("SpeedArrow", t).transform;
            ui.rpmArrow = Part("RpmArrow", t).transform;
            ui.waterArrow = Part("WaterArrow", t).transform;
            return ui;
        }

        /// <summary>A TwoStateButton whose sprites are named "Normal", "Select" and "Third".</summary>
        static TwoStateButton StateButton(string name, Transform parent)
        {
            var go = Part(name, parent);
            go.AddComponent<Image>();
            var button = go.AddComponent<TwoStateButton>();
            button.buttonName = name;
            button.button = go.AddComponent<Button>();
            // The sprites are stored in the order Normal, Select, Third; buttonName is the same as
            // the object's name.
            button.icons = new[] { new Sprite { name = "Normal" }, new Sprite { name = "Select" }, new Sprite { name = "Third" } };
            return button;
        }

        /// <summary>
        /// itemsAndTargets must alternate a JointItem and a boxed int. An odd count makes the read
        /// at i + 1 throw IndexOutOfRangeException, and a float target such as 30f throws
        /// InvalidCastException on unboxing; steps are added in the order given.
        /// </summary>
        static JointItemSequenceAction VeSequence(string name, Transform parent, params object[] itemsAndTargets)
        {
            var sequence = Part<JointItemSequenceAction>(name, parent);
            for (int i = 0; i < itemsAndTargets.Length; i += 2)
                sequence.steps.Add(new JointItemSequenceAction.SequenceStep { item = (JointItem)itemsAndTargets[i], targetValue = (int)itemsAndTargets[i + 1] });
            return sequence;
        }

        /// <summary>
        /// The limit is stored as a Vector2 of (min, max), for example (0, 80) for the crane arm.
        /// </summary>
        static T VeJoint<T>(string name, Transform parent, VectorAxis.Axis axis, float min, float max) where T : JointItem
        {
            var item = Part<T>(name, parent);
            item.actionAxis = axis;
            item.actionLimit = new Vector2(min, max);
            return item;
        }


    }
}
