/*
 * Checks the game's scripts by driving the whole scene on the stub engine. Each test rebuilds it
 * with Load, which clears the prefs, sets level and mood and runs one frame so every Start has
 * run. The tests then make and end contacts, send messages, move sliders and wait whole frames,
 * and assert on which objects are active, their transforms, animator flags, render settings,
 * console output and prefs. Objects are found by name, and O throws when a name is missing. Wait
 * turns seconds into 20 ms frames, so the timed steps of the scripts are met by frame counts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// PlayerPrefs are cleared first, so unlock keys from an earlier test cannot leak into this
    /// one.
    /// </summary>
    static void Load(int level = 3, int mood = 5)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LevelMood", mood);
        Scene.Load();
        Engine.Frame(0.02f);
    }

    static void Wait(float seconds)
    {
        // Rounded to whole frames: 2 seconds is 100 frames, 6.1 is 305 and 0.02 is one.
        for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
            Engine.Frame(0.02f);
    }

    static GameObject O(string name) => Engine.Objects.First(o => o.name == name);
    static bool On(string name) => O(name).activeSelf;
    static LevelHandler Level => O("FinishZone").GetComponent<LevelHandler>();
    static void Slide(string name, float value) => O(name).GetComponent<Slider>().value = value;
    /// <summary>
    /// True if any key from Level_unlock2 to Level_unlock25 has been written.
    /// </summary>
    static bool Unlocked => Enumerable.Range(2, 24).Any(n => PlayerPrefs.HasKey("Level_unlock" + n));

    static void Complete(string train = "Train3")
    {
        Engine.Touch(O("FinishZone"), O(train));
        // 3.5 seconds, 175 frames, with the train in the finish zone.
        Wait(3.5f);
    }

    [Fact]
    public void LevelAndMoodSetUpTheScene()
    {
        Load(3, 5);
        Assert.Equal(new[] { "Train3", "CameraButton2" }, new[] { "Train1", "Train2", "Train3", "Train4", "CameraButton0", "CameraButton1", "CameraButton2", "CameraButton3" }.Where(On));
        Assert.Equal(new Vector3(80.9f, -3.14f, 322.02f), O("FinishZone").transform.position);
        Assert.Equal(180, O("StopBarrier1").transform.rotation.eulerAngles.y);
        Assert.Equal("SnowSkyBox", RenderSettings.skybox.name);
        Assert.Equal("Texture1", Level.Rock.GetTexture("_MainTex").name);
        Assert.Equal("Tex5_1", Level.Terrain.terrainData.splatPrototypes[1].texture.name);
        // After just over six seconds the speed-limit text has gone.
        Wait(6.1f);
        Assert.False(On("SpeedLimitText"));
    }

    [Fact]
    public void LevelOrMoodOutOfRangeLeavesTheSceneAsMade()
    {
        // Level 26 and mood 6 change nothing, so every asserted value is the one Scene.Load made.
        Load(26, 6);
        Assert.True(new[] { "Train1", "Train2", "Train3", "Train4" }.All(On));
        Assert.DoesNotContain(Engine.Objects, o => o.activeSelf && o.name.StartsWith("CameraButton"));
        Assert.Equal(new Vector3(0, 0, 0), O("FinishZone").transform.position);
        Assert.Equal("GreenSkyBox", RenderSettings.skybox.name);
        Assert.Equal("Tex2_0", Level.Terrain.terrainData.splatPrototypes[0].texture.name);
    }

    [Fact]
    public void FinishZoneCompletesAndUnlocksTheNextLevel()
    {
        Load(3, 5);
        Complete();
        Assert.True(On("LevelCmpltPanel"));
        Assert.False(O("FinishZone").GetComponent<Collider>().enabled);
        // Finishing level 3 writes "T" under the key for level 4.
        Assert.Equal("T", PlayerPrefs.GetString("Level_unlock4"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EveryFifthLevelUnlocksNothing()
    {
        foreach (var level in new[] { 5, 10, 15, 20, 25 })
        {
            Load(level, 1);
            Complete();
            Assert.True(On("LevelCmpltPanel"));
            Assert.False(Unlocked);
        }
    }

    [Fact]
    public void FinishZoneTimeAddsUpOnlyForAnUncrashedPlayerTrain()
    {
        Load();
        Engine.Touch(O("FinishZone"), O("Train3"));
        // Two seconds in contact, two apart, then 1.5 more: the panel shows only after that second
        // stretch, so the contact time adds up across the gap instead of restarting.
        Wait(2);
        Engine.Part(O("FinishZone"), O("Train3"));
        Wait(2);
        Assert.False(On("LevelCmpltPanel"));
        Engine.Touch(O("FinishZone"), O("Train3"));
        Wait(1.5f);
        Assert.True(On("LevelCmpltPanel"));

        Load();
        // Train3 at the crossing makes OtherTrain active; its reaching the finish must not
        // complete the level.
        Engine.Touch(O("Crossing"), O("Train3"));
        Complete("OtherTrain");
        Assert.False(On("LevelCmpltPanel"));

        Load();
        // Hitting the barrier is a crash, and a crashed train that reaches the finish neither
        // completes nor unlocks.
        Engine.Touch(O("StopBarrier1"), O("Train3"));
        Complete();
        Assert.False(On("LevelCmpltPanel") || Unlocked);
    }

    [Fact]
    public void NightToggles()
    {
        Load();
        O("FinishZone").SendMessage("NightSkyboxClick");
        // Night lowers the ambient light to 0.2 and turns on the headlights; a second click brings
        // back the mood's skybox and 1.
        Assert.Equal(("NightSkybox", 0.2f, true), (RenderSettings.skybox.name, RenderSettings.ambientIntensity, On("HeadLight1")));
        O("FinishZone").SendMessage("NightSkyboxClick");
        Assert.Equal(("SnowSkyBox", 1f, false), (RenderSettings.skybox.name, RenderSettings.ambientIntensity, On("HeadLight2")));
    }

    [Theory]
    [InlineData("OnClickSnow", "Snow")]
    [InlineData("OnClickRain", "Rain")]
    public void WeatherToggles(string click, string weather)
    {
        Load();
        O("FinishZone").SendMessage(click);
        Assert.True(On(weather));
        O("FinishZone").SendMessage(click);
        Assert.False(On(weather));
    }

    [Fact]
    public void CameraButtonCyclesThreeViews()
    {
        Load();
        var front = O("CameraFront");
        O("CameraControl").SendMessage("PressCameraButton");
        Assert.True(front.activeSelf && front.GetComponent<Camera>().enabled && On("InsideView") && !On("CameraBack"));
        Assert.False(front.GetComponent<Animator>().GetBool("IsCamera"));
        O("CameraControl").SendMessage("PressCameraButton");
        Assert.True(front.GetComponent<Animator>().GetBool("IsCamera") && !On("InsideView"));
        // In the second view the front camera is turned to these Euler angles.
        Assert.Equal(new Vector3(6.3f, 340, 0.001f), front.transform.rotation.eulerAngles);
        O("CameraControl").SendMessage("PressCameraButton");
        Assert.True(!front.activeSelf && On("CameraBack"));
    }

    [Fact]
    public void OverSpeedCrashesAndFailsTheLevel()
    {
        Load();
        // 16 is over the crash speed: within 5 frames the damage camera is on and the slider is
        // back at 0.
        Slide("SpeedSlider", 16);
        Wait(0.1f);
        Assert.True(On("CameraOnDamage"));
        Assert.Equal(0, O("SpeedSlider").GetComponent<Slider>().value);
        // The explosion shows after about two seconds, but the failed panel only after 1.6 seconds
        // more.
        Wait(2);
        Assert.True(On("ExplosionParticle") && !On("LevelFailedPanel"));
        Wait(1.6f);
        Assert.True(On("LevelFailedPanel"));
    }

    [Fact]
    public void SpeedZoneCrashesAboveTwelveOnly()
    {
        Load();
        Slide("SpeedSlider", 12);
        // Touch sends OnTriggerEnter at once, so the speed is judged with no frame run: 12 passes,
        // 12.5 crashes.
        Engine.Touch(O("SpeedZone"), O("Train3"));
        Assert.False(On("CameraOnDamage"));
        Slide("SpeedSlider", 12.5f);
        Engine.Touch(O("SpeedZone"), O("Train3"));
        Assert.True(On("CameraOnDamage"));
    }

    [Fact]
    public void CrashSequenceRunsOnceForTwoCauses()
    {
        Load();
        // The ad stubs print a line for each call, so the output is captured to count banner
        // calls.
        var (stdout, output) = (Console.Out, new StringWriter());
        Console.SetOut(output);
        Engine.Touch(O("StopBarrier1"), O("Train3"));
        Wait(1);
        Slide("SpeedSlider", 16);
        Wait(4);
        Console.SetOut(stdout);
        // One banner means the crash sequence ran once, though the train both hit the barrier and
        // went too fast.
        Assert.Single(output.ToString().Split('\n'), line => line.Contains("showNativeBannerRelative"));
    }

    [Fact]
    public void CrossingShowsTheOtherTrainThenLowersTheBarrier()
    {
        Load();
        Engine.Touch(O("Crossing"), O("Train3"));
        Assert.True(On("OtherTrain") && On("RedLight") && On("CrossingText"));
        Wait(2);
        Assert.False(On("CrossingText"));
        // Only the other train's entering the crossing lowers the barrier and turns the light
        // green.
        Engine.Touch(O("Crossing"), O("OtherTrain"));
        Assert.True(O("Barrier").GetComponent<Animator>().GetBool("IsTrain") && On("GreenLight") && !On("RedLight"));
    }

    [Fact]
    public void StationGatesOpenAndCloseOnBoarding()
    {
        Load();
        Wait(6.1f);
        Assert.True(On("GateButton"));
        // The method name is spelled as it stands in the script.
        O("Station").SendMessage("OnGAteButtonClick");
        Assert.True(On("DoorOpenSound") && !On("GateButton") && O("Door1").GetComponent<Animator>().GetBool("OpenDoor"));
        Assert.True(O("Passenger2").GetComponent<Animator>().GetBool("Walk"));
        Wait(1);
        // After a second, Passenger1 has walked to about z = 1, checked to two decimals.
        Assert.Equal(1, O("Passenger1").transform.position.z, 2);
        Engine.Touch(O("TrainDoor"), O("Passenger1"));
        // One frame after a passenger enters the train door, the doors close.
        Wait(0.02f);
        Assert.False(O("Door2").GetComponent<Animator>().GetBool("OpenDoor"));
        Wait(2);
        Assert.True(On("SpeedSlider") && !On("StationCamera"));
        Slide("SpeedSlider", 0.8f);
        Wait(0.02f);
        // The speed text follows the slider one frame later.
        Assert.Equal("12", O("SpeedText").GetComponent<Text>().text);
    }

    [Fact]
    public void TrackSwitchesWithTheTrainInItsZone()
    {
        Load();
        Engine.Touch(O("SwitchZone"), O("Train3"));
        // A push above 50 with the train in the zone flips the switch, and after a second the
        // slider is back at 50.
        Slide("SwitchSlider", 80);
        O("SwitchSlider").SendMessage("OnMouseDown");
        Assert.True(O("Junction").GetComponent<TrackSwitcher>().switched);
        Wait(1);
        Assert.Equal(50, O("SwitchSlider").GetComponent<Slider>().value);
        // A push below 50 leaves the switch as it is, yet the slider still returns to 50.
        Slide("SwitchSlider", 20);
        O("SwitchSlider").SendMessage("OnMouseDown");
        Wait(1);
        Assert.Equal(50, O("SwitchSlider").GetComponent<Slider>().value);
        Assert.True(O("Junction").GetComponent<TrackSwitcher>().switched);
    }

    [Fact]
    public void TrackDoesNotSwitchWithoutTheTrainOrAtFifty()
    {
        Load();
        // With no train in the zone, or with the slider at exactly 50, a push flips nothing.
        Slide("SwitchSlider", 80);
        O("SwitchSlider").SendMessage("OnMouseDown");
        Assert.False(O("Junction").GetComponent<TrackSwitcher>().switched);
        Engine.Touch(O("SwitchZone"), O("Train3"));
        Slide("SwitchSlider", 50);
        O("SwitchSlider").SendMessage("OnMouseDown");
        Assert.False(O("Junction").GetComponent<TrackSwitcher>().switched);
    }
}
