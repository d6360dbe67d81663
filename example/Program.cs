// The start: plays the game's scene on the engine's stand-in, as Unity's host would, from typed
// commands. Usage: dotnet run --project example -- [LEVEL [MOOD]], then one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

// Invariant culture makes float.Parse read "0.5" and makes Show print decimals with a point,
// whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// The prefs are set before the scene is built, and the first frame below then runs every active
// script's Start before any command is read.
if (args.Length > 0)
    PlayerPrefs.SetInt("Level", int.Parse(args[0]));
if (args.Length > 1)
    PlayerPrefs.SetInt("LevelMood", int.Parse(args[1]));
Scene.Load();
Engine.Frame(0.02f);
string line;
while ((line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so repeated spaces add no words; an empty or all-space line gives
    // no words at all.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            // A blank line does nothing; a known command with the wrong count of words falls
            // through to default.
            case null:
                break;
            case "wait" when words.Length == 2:
                // Seconds become whole 20 ms frames, so "wait 0.5" runs 25 frames; a zero or
                // negative time runs none.
                for (int i = (int)Math.Round(float.Parse(words[1]) / 0.02f); i > 0; i--)
                    Engine.Frame(0.02f);
                break;
            case "click" when words.Length == 3:
                // Calls the named method on each script of that object; an inactive object ignores
                // it.
                Find(words[1]).SendMessage(words[2]);
                break;
            case "touch" when words.Length == 2:
                Find(words[1]).SendMessage("OnMouseDown");
                break;
            case "slide" when words.Length == 3:
                (Find(words[1]).GetComponent<Slider>() ?? throw new KeyNotFoundException(words[1] + " has no slider"))
                    .value = float.Parse(words[2]);
                break;
            case "enter" when words.Length == 3:
                // The contact stays recorded until "exit", which removes it in either order of the
                // two names.
                Engine.Touch(Find(words[1]), Find(words[2]));
                break;
            case "exit" when words.Length == 3:
                Engine.Part(Find(words[1]), Find(words[2]));
                break;
            case "show" when words.Length == 1:
                Show();
                break;
            default:
                Console.WriteLine("can't read: " + line);
                break;
        }
    }
    catch (Exception e) when (e is FormatException or OverflowException or KeyNotFoundException)
    {
        Console.WriteLine(e.Message);
    }
}

// With two objects of one name, the first one made is found.
static GameObject Find(string name) =>
    Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new KeyNotFoundException("no " + name + " in the scene");

static string OnOff(bool on) => on ? "on" : "off";

static string Vector(Vector3 v) => $"({v.x}, {v.y}, {v.z})";

static void Show()
{
    foreach (var o in Engine.Objects)
    {
        // One line per object: name, active state, position and Euler angles, then one part for
        // each listed component it carries.
        var parts = new List<string> { o.name, OnOff(o.activeSelf), Vector(o.transform.position), Vector(o.transform.rotation.eulerAngles) };
        if (o.GetComponent<Camera>() is Camera camera)
            parts.Add("camera " + OnOff(camera.enabled));
        if (o.GetComponent<Collider>() is Collider collider)
            parts.Add("collider " + OnOff(collider.enabled));
        if (o.GetComponent<Slider>() is Slider slider)
            parts.Add("slider " + slider.value);
        if (o.GetComponent<Text>() is Text text)
            parts.Add($"text \"{text.text}\"");
        if (o.GetComponent<Animator>() is Animator animator)
            parts.AddRange(animator.Bools.Select(b => b.Key + "=" + b.Value));
        if (o.GetComponent<TrackSwitcher>() is TrackSwitcher switcher)
            parts.Add("switched " + switcher.switched);
        Console.WriteLine(string.Join(" ", parts));
    }
    // The level script sits on FinishZone, where Scene.Load puts it.
    var level = Find("FinishZone").GetComponent<LevelHandler>();
    Console.WriteLine($"skybox {RenderSettings.skybox?.name} ambient {RenderSettings.ambientIntensity} timeScale {Time.timeScale}");
    Console.WriteLine($"Rock {level.Rock.GetTexture("_MainTex")?.name} Rock1 {level.Rock1.GetTexture("_MainTex")?.name}");
    Console.WriteLine("terrain " + string.Join(", ", level.Terrain.terrainData.splatPrototypes.Select(s => s.texture?.name)));
    // Only keys that were set are listed; the unlock keys run from Level_unlock2 to
    // Level_unlock25.
    var prefs = new[] { "Level", "LevelMood", "ADSUNLOCK" }.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))
        .Concat(Enumerable.Range(2, 24).Select(n => "Level_unlock" + n).Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetString(k)));
    Console.WriteLine(string.Join(" ", prefs.Prepend("prefs")));
}
