using System;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>
    /// Level prefabs where CarParkGameRule loads them ("Level/&lt;modeName_Show&gt;/..."): an EasyPrefabNode
    /// holding one child a mission step, which the game runs in order. Also starts a level as the level
    /// select does and gives the player a car.
    /// </summary>
    public static class Levels
    {
        /// <summary>"Level/&lt;modeName_Show of mode&gt;/name".</summary>
        public static string Path(GDEModeDataDataKeys mode, string name)
        {
            return "Level/" + Main.Sington().GetModeData(mode).modeName_Show + "/" + name;
        }

        /// <summary>Registers the level prefab at path; each step builds one child ("Step0", "Step1", ...) in order.</summary>
        public static void Register(string path, params Action<GameObject>[] steps)
        {
            Resources.Register(path, () =>
            {
                var root = new GameObject(path.Substring(path.LastIndexOf('/') + 1)).AddComponent<EasyPrefabNode>();
                for (int i = 0; i < steps.Length; i++)
                {
                    var step = new GameObject("Step" + i);
                    step.transform.SetParent(root.transform, false);
                    steps[i](step);
                }
                return root.gameObject;
            });
        }

        public static readonly Action<GameObject> Start = step => step.AddComponent<NodeStart>();
        public static readonly Action<GameObject> Success = step => step.AddComponent<SuccessNode>();

        /// <summary>Registers the scenes, makes mode and level the current ones and loads "ingame"; returns its rule once started.</summary>
        public static CarParkGameRule Play(GDEModeDataDataKeys mode, int level)
        {
            Host.GameScenes.Register();
            ModeInfo.GetSington().nowModeType = mode;
            Main.Sington().GetNowModeData().nowlevel = level;
            SceneManager.LoadScene("ingame");
            Player.Step();
            Player.Step();
            return CarParkGameRule.single;
        }

        /// <summary>Clicks the button at path under root.</summary>
        public static void Click(Component root, string path)
        {
            root.transform.Find(path).GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>A car with a "ParkCube" marker, handed to the player through UserVehicles.</summary>
        public static VehicleMachineCtrl Car(string name = "Forklift")
        {
            var car = new GameObject(name, typeof(Rigidbody), typeof(RCCCarControllerV2)).AddComponent<VehicleMachineCtrl>();
            car.cameraList = new[] { "CarBack" };
            new GameObject("ParkCube", typeof(BoxCollider)).transform.SetParent(car.transform, false);
            car.Init();
            UserVehicles.GetSington().vehicles.Add(car);
            UserVehicles.GetSington().ChangeVehicle(car.gameObject);
            return car;
        }
    }
}
