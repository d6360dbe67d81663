// The game's scene, built in code as the engine would load it: its objects, the scripts on them
// and each script's fields.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

public static class Scene
{
    public static void Load()
    {
        // Clearing first lets Load run again on a fresh object list and clock. PlayerPrefs are
        // kept, so a level set before Load still applies.
        Engine.Clear();
        // FinishZone carries the level script; Program.Show and the tests look it up there.
        var level = Make("FinishZone").AddComponent<LevelHandler>();
        level.LevelCmpltPanel = Make("LevelCmpltPanel", on: false);
        // Train1 to Train4 are all tagged PlayerTrain and start active; trains[0] is Train1.
        var trains = Enumerable.Range(1, 4).Select(i => Make("Train" + i, "PlayerTrain")).ToArray();
        (level.Train1, level.Train2, level.Train3, level.Train4) = (trains[0], trains[1], trains[2], trains[3]);
        level.Terrain = Make("Terrain").AddComponent<Terrain>();
        level.Tex1 = Textures("Tex1");
        level.Tex2 = Textures("Tex2");
        level.Tex3 = Textures("Tex3");
        level.Tex4 = Textures("Tex4");
        level.Tex5 = Textures("Tex5");
        // The terrain starts with the Tex2 pair, so "Tex2_0" is what stays when no level changes
        // it.
        level.Terrain.terrainData = new TerrainData
        {
            splatPrototypes = level.Tex2.Select(t => new SplatPrototype { texture = t }).ToArray()
        };
        level.Texture1 = new Texture { name = "Texture1" };
        level.Texture2 = new Texture { name = "Texture2" };
        level.Texture3 = new Texture { name = "Texture3" };
        level.Texture4 = new Texture { name = "Texture4" };
        level.Rock = new Material { name = "Rock" };
        level.Rock.SetTexture("_MainTex", level.Texture1);
        level.Rock1 = new Material { name = "Rock1" };
        level.Rock1.SetTexture("_MainTex", level.Texture3);
        level.DesertSkyBox = new Material { name = "DesertSkyBox" };
        level.GreenSkyBox = new Material { name = "GreenSkyBox" };
        level.SnowSkyBox = new Material { name = "SnowSkyBox" };
        level.NightSkybox = new Material { name = "NightSkybox" };
        // Green is the skybox the scene keeps when no level or mood applies.
        RenderSettings.skybox = level.GreenSkyBox;
        level.Snow = Make("Snow", on: false);
        level.Rain = Make("Rain", on: false);
        // CameraButton0 to CameraButton3, all made inactive.
        level.CameraButtons = Enumerable.Range(0, 4).Select(i => Make("CameraButton" + i, on: false)).ToArray();
        level.SpeedLimitText = Make("SpeedLimitText");
        level.HeadLights = new[] { Make("HeadLight1", on: false), Make("HeadLight2", on: false) };
        level.StopBarrier1 = Make("StopBarrier1", "Barrier");

        // One explosion, damage camera, speed slider and failed panel are shared by the crash
        // scripts of all four trains, so whichever train crashes shows the same objects.
        var explosion = Make("ExplosionParticle", on: false);
        var cameraOnDamage = Make("CameraOnDamage", on: false);
        // The same slider is also the station's SliderC, so boarding and the speed checks work on
        // one value.
        var speedSlider = Make("SpeedSlider", on: false);
        speedSlider.AddComponent<Slider>();
        var levelFailedPanel = Make("LevelFailedPanel", on: false);
        foreach (var train in trains)
        {
            var crash = train.AddComponent<ExplosionParticleAffect>();
            crash.ExplosionParticl = explosion;
            crash.CameraOnDamage = cameraOnDamage;
            crash.SliderSpeed = speedSlider;
            crash.LevelFailedPanel = levelFailedPanel;
        }
        Make("SpeedZone", "SD");

        var cameras = Make("CameraControl").AddComponent<CameraOnOfControl>();
        cameras.CameraFront = Make("CameraFront");
        cameras.CameraFront.AddComponent<Camera>();
        cameras.CameraFront.AddComponent<Animator>();
        cameras.CameraBack = Make("CameraBack");
        cameras.InsideView = Make("InsideView", on: false);

        var crossing = Make("Crossing").AddComponent<BarrierAnimHandling>();
        crossing.Barrier = Make("Barrier");
        crossing.Barrier.AddComponent<Animator>();
        // Tagged OtherTrain, not PlayerTrain, and made active.
        crossing.OtherTrain = Make("OtherTrain", "OtherTrain");
        crossing.RedLight = Make("RedLight");
        crossing.GreenLight = Make("GreenLight");
        crossing.Text = Make("CrossingText", on: false);

        var station = Make("Station").AddComponent<GateHandling>();
        station.DoorOpenSound = Make("DoorOpenSound", on: false);
        station.GateControlButton = Make("GateButton", on: false);
        station.SliderC = speedSlider;
        station.SliderSpeedText = Make("SpeedText").AddComponent<Text>();
        // Passengers are tagged Public, the tag PublicEnterDetection checks for when something
        // enters TrainDoor.
        Make("Passenger1", "Public").AddComponent<Animator>();
        Make("Passenger2", "Public").AddComponent<Animator>();
        Make("Door1", "AnimatedDoor").AddComponent<Animator>();
        Make("Door2", "AnimatedDoor").AddComponent<Animator>();
        Make("StationCamera", "MainCam");

        Make("TrainDoor").AddComponent<PublicEnterDetection>();
        Make("SwitchZone").AddComponent<Notification>();
        var switchSlider = Make("SwitchSlider");
        // The value is set on the slider before TouchSwitch is added, so the switch slider starts
        // at its middle, 50.
        switchSlider.AddComponent<Slider>().value = 50;
        switchSlider.AddComponent<TouchSwitch>().switcher = Make("Junction").AddComponent<TrackSwitcher>();

        // Only these objects and the trains get colliders. Engine sends OnTriggerStay only while
        // both objects have an enabled collider, and a trigger from an object without one passes a
        // null Collider.
        foreach (var name in new[] { "FinishZone", "StopBarrier1", "SpeedZone", "Crossing", "OtherTrain",
                     "TrainDoor", "Passenger1", "Passenger2", "SwitchZone" }.Concat(trains.Select(t => t.name)))
            Engine.Objects.First(o => o.name == name).AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Objects are active and Untagged unless told otherwise; the constructor has already put the
    /// object in the scene.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool on = true)
    {
        var made = new GameObject(name) { tag = tag };
        made.SetActive(on);
        return made;
    }

    /// <summary>
    /// Each set holds two textures named with _0 and _1 after the set's name.
    /// </summary>
    static Texture2D[] Textures(string name) =>
        new[] { new Texture2D { name = name + "_0" }, new Texture2D { name = name + "_1" } };
}
