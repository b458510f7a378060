// What each scene of SRScenes holds at its root: the game's own components that its code expects to find there.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>Registers every scene of the build, and the prefabs the game loads, with the player.</summary>
        public static void Register()
        {
            foreach (var scene in SRScenes.All) Player.RegisterScene(scene.name, scene.index, Builder(scene.name));
            RegisterPrefabs();
        }

        static System.Action Builder(string scene)
        {
            switch (scene)
            {
                case "Spalsh_CG": return SplashCg;
                case "Loading": return Loading;
                case "CraneCity": return CraneCity;
                case "Garage": return Garage;
                case "ingame": return Ingame;
                default: return null;
            }
        }

        /// <summary>The garage: cars, shop, top bar, daily bonus, achievements, mode and level select.</summary>
        public static void Garage()
        {
            GarageCore();
            GarageTopBar();
            GarageShop();
            GarageModes();
        }

        /// <summary>The level being played: rules, HUD, vehicles and cameras.</summary>
        public static void Ingame()
        {
            IngameCore();
            IngameVehicles();
        }

        /// <summary>The prefabs that WidgetManager and Resources.Load ask for.</summary>
        public static void RegisterPrefabs()
        {
            StartPrefabs();
            TopBarPrefabs();
            ShopPrefabs();
            ModePrefabs();
            IngamePrefabs();
            VehiclePrefabs();
        }

        /// <summary>A new object under parent, or at the scene root when parent is null.</summary>
        public static GameObject Part(string name, Transform parent = null, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        public static T Part<T>(string name, Transform parent = null) where T : Component
        {
            return Part(name, parent).AddComponent<T>();
        }

        /// <summary>A button whose click calls onClick (a method of a scene object, as a persistent call).</summary>
        public static Button Click(string name, Transform parent, UnityAction onClick)
        {
            var button = Part<Button>(name, parent);
            button.gameObject.AddComponent<Image>();
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        static partial void GarageCore();
        static partial void GarageTopBar();
        static partial void GarageShop();
        static partial void GarageModes();
        static partial void IngameCore();
        static partial void IngameVehicles();
        static partial void StartPrefabs();
        static partial void TopBarPrefabs();
        static partial void ShopPrefabs();
        static partial void ModePrefabs();
        static partial void IngamePrefabs();
        static partial void VehiclePrefabs();
    }
}
