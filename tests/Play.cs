using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player would, and reads what it shows.</summary>
static class Play
{
    public static StringWriter Out;
    public static string File;

    /// <summary>Starts the example on a new PlayerPrefs file holding these keys.</summary>
    public static void Boot(params (string key, int value)[] prefs)
    {
        File = Path.GetTempFileName();
        System.IO.File.WriteAllLines(File, prefs.Select(p => p.key + "=" + p.value));
        Again();
    }

    /// <summary>Starts the example again on the same PlayerPrefs file.</summary>
    public static void Again()
    {
        Host.Out = Out = new StringWriter();
        Program.Boot(File, 1);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    public static bool Live(string name) => Host.Find(name) != null;

    public static T Get<T>() => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static int Pref(string key) => PlayerPrefs.GetInt(key);

    public static int Count(string line) => Regex.Matches(Out.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
}

/// <summary>The race, "Main", as the example builds it.</summary>
static class Race
{
    /// <summary>Opens the race from the car pages with the car that this CarSelect button picks.</summary>
    public static void Start(string car = "Normal", params (string key, int value)[] prefs)
    {
        Play.Boot(prefs.Append(("Tutorial1", 1)).ToArray());
        Play.Do("click SceneChange.Game_Start", "wait 0.2", "click CarSelect." + car, "wait 0.1");
        Assert.Equal("Main", Host.Scene);
    }

    /// <summary>The fuel needle's angle: -10 is full.</summary>
    public static float Fuel => Program.Angle(Host.Find("Fuel_Stick").transform);

    public static GameObject Car => Host.Objects.First(o => o.tag == "Player" && o.activeInHierarchy);

    /// <summary>Puts a copy of the prefab on the player's car and plays one frame.</summary>
    public static GameObject Hit(GameObject prefab)
    {
        var copy = Object.Instantiate(prefab, Car.transform.position, Quaternion.identity);
        Play.Do("wait 0.017");
        return copy;
    }

    public static GameObject[] Traffic => Play.Get<ObstacleManger>().Obstacles;

    /// <summary>Plays the seconds and gives every object that was live at the end of a frame.</summary>
    public static HashSet<GameObject> Watch(double seconds)
    {
        var seen = new HashSet<GameObject>();
        for (int n = (int)(seconds / Program.FrameLength); n > 0; n--)
        {
            Play.Do("wait 0.017");
            seen.UnionWith(Host.Objects.Where(o => o.activeInHierarchy));
        }
        return seen;
    }
}
