/*
 * Builds scene objects through Host.GameScenes and the Rig and Player helpers, wires each
 * component's public fields by hand, advances frames or time, then asserts on what is visible:
 * active flags, material values, rotations, search results and whether objects still exist. Unity
 * message methods are invoked directly through SendMessage instead of waiting for physics, so
 * triggers and collisions happen at a known point. The first test also requires that the shared
 * Errors list stays empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class WorldTests : GameTest
    {
        [Fact]
        public void TheCityAnswersTheCarRainStopsUnderCoverPropsFallAndTheWeatherTurns()
        {
            var car = Rig.Prefab(() => Host.GameScenes.Car("Truck"));
            Rig.Play(step => Rig.Bring(step, 4, car), Rig.Wait);
            Player.Run(0.5f);
            // The truck is played in and half a second is run first, so a live CarMachineCtrl with
            // a ParkCube child exists when its collider is looked up.
            var marker = Object.FindObjectOfType<CarMachineCtrl>().transform.Find("ParkCube").GetComponent<Collider>();
            var cover = Host.GameScenes.Part<NoRainTrigger>("Tunnel");
            // The tunnel trigger reaches the rain object only through its SceneChanger, so that
            // chain must be wired before the trigger is entered.
            cover.sceneChanger = Host.GameScenes.Part<SceneChanger>("Weather");
            cover.sceneChanger.rain = Host.GameScenes.Part("Rain");
            var weather = cover.sceneChanger.gameObject.AddComponent<WeatherCtrl>();
            weather.sky = new Material();
            weather.snow1 = Host.GameScenes.Part("Snow1");
            // snow1 starts inactive so that SetSmallSnow turning it on can be observed.
            weather.snow1.SetActive(false);
            weather.snow2 = Host.GameScenes.Part("Snow2");
            var lamp = Host.GameScenes.Part<BreakCollisionItem>("Lamp");
            var door = Host.GameScenes.Part<MeshRenderer>("ColorDoor");
            door.sharedMaterial = new Material();
            door.gameObject.AddComponent<ColorDoor>();
            Player.Step();

            Player.Run(0.2f);
            // Red must exceed twice green after 0.2 s, and green must exceed twice red 0.3 s
            // later, so the door's colour changes with time.
            Assert.True(door.material.color.r > 2 * door.material.color.g);
            Player.Run(0.3f);
            Assert.True(door.material.color.g > 2 * door.material.color.r);
            cover.SendMessage("OnTriggerEnter", marker);
            Assert.False(cover.sceneChanger.rain.activeSelf);
            cover.SendMessage("OnTriggerExit", marker);
            Assert.True(cover.sceneChanger.rain.activeSelf);
            // A collision built from the car marker and a forward vector of length 5 must leave
            // the lamp with a Rigidbody.
            lamp.SendMessage("OnCollisionEnter", new Collision(marker, Vector3.forward * 5));
            Assert.NotNull(lamp.GetComponent<Rigidbody>());
            weather.SetSmallSnow();
            Assert.True(weather.snow1.activeSelf);
            Assert.Equal(1.15f, weather.sky.GetFloat("_Exposure"));
            weather.SetNormal();
            Assert.False(weather.snow1.activeSelf || weather.snow2.activeSelf);
            Player.Run(5.1f);

            // Unity's overloaded == makes a destroyed component compare equal to null, so this
            // checks the lamp was removed within the 5.1 s run.
            Assert.True(lamp == null);
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        [Theory]
        [InlineData(false, 0f, 90f)]
        [InlineData(true, 90f, 180f)]
        public void ARoadTileEnteredFromASideTurnsToOneOfItsExitsForThatSide(bool is90, float straight, float turned)
        {
            Host.GameScenes.Register();
            var tile = Host.GameScenes.Part<Map>("Tile");
            tile.is90 = is90;
            var seen = new System.Collections.Generic.HashSet<float>();

            // Twenty fixed seeds make the picks repeatable; each resulting y rotation must equal
            // the outRotate that sits at the same index as the chosen outMapVec in the entry for
            // input (0, 1), to one decimal place.
            for (int seed = 0; seed < 20; seed++)
            {
                Random.InitState(seed);
                tile.ChooseRotateRandom(new Vector2(0, 1));
                var entry = System.Array.Find(tile.mapDatas, m => m.inMap == new Vector2(0, 1));
                Assert.Equal(entry.outRotate[System.Array.IndexOf(entry.outMap, tile.outMapVec)], tile.transform.eulerAngles.y, 1);
                seen.Add(Mathf.Round(tile.transform.eulerAngles.y));
            }

            // Both exits must appear across the seeds, sorted ascending: 0 and 90 for a plain
            // tile, 90 and 180 when is90 is set.
            Assert.Equal(new[] { straight, turned }, seen.OrderBy(y => y));
        }

        [Fact]
        public void TheSelectorGathersItsTypeUnderItAndItsConditionsCullTheResults()
        {
            var root = Host.GameScenes.Part("Props");
            foreach (var name in new[] { "Lamp_A", "Lamp_B", "Bench" }) Host.GameScenes.Part<MeshRenderer>(name, Host.GameScenes.Part("Street", root.transform).transform);
            // Lamp_C sits under Park and is raised 3 on local Y, so only the height condition can
            // drop it.
            Host.GameScenes.Part<MeshRenderer>("Lamp_C", Host.GameScenes.Part("Park", root.transform).transform).transform.localPosition = Vector3.up * 3;
            var selector = root.AddComponent<Selector>();
            var names = root.AddComponent<SelectorNameCondition>();
            names.Reset();
            names.selfExpectWords.Add("lamp");
            var heights = root.AddComponent<SelectorTransformCondition>();
            heights.Reset();
            // The type is given by name; the MeshRenderers count as Renderer, and Search must find
            // all four through both child branches.
            selector.targetTypeName = "Renderer";

            selector.Search();
            Assert.Equal(4, selector.results.Count);
            // The word lamp removes Bench while keeping the capitalised lamps, and the height cull
            // then removes Lamp_C.
            names.CullResult();
            heights.CullTranformLocalPositionY();

            Assert.Equal(new[] { "Lamp_A", "Lamp_B" }, selector.results.ConvertAll(r => r.name));
        }

        [Fact]
        public void TheCityLoadsItsPartsBesideTheSceneAndShowsOnlyTheAreasAsked()
        {
            bool loaded = false;
            // Harbour is registered with index 9 and a callback that records that it was loaded.
            Player.RegisterScene("Harbour", 9, () => loaded = true);
            var city = Host.GameScenes.Part<TwoCityScene>("City");
            city.mainCity = Host.GameScenes.Part("Main"); city.sunCity = Host.GameScenes.Part("Sun"); city.AirPortFar = Host.GameScenes.Part("Far");
            city.AirPortNear = Host.GameScenes.Part("Near"); city.islands = Host.GameScenes.Part("Islands"); city.water = Host.GameScenes.Part("Water");
            Host.GameScenes.Part<MultiScene>("Loader").sceneNames = new[] { "Harbour" };

            // The callback must have fired within these two steps, once the loader has requested
            // Harbour.
            Player.Step();
            Player.Step();
            city.SetCity(_mainCity: true, _water: true);

            Assert.True(loaded);
            // Only the two areas passed as true, main city and water, stay active.
            Assert.Equal(new[] { true, false, false, false, false, true }, new[] { city.mainCity, city.sunCity, city.AirPortFar, city.AirPortNear, city.islands, city.water }.Select(g => g.activeSelf));
            // The city object must survive Harbour being loaded beside it.
            Assert.True(city != null);
        }
    }
}
