// The start: a console host that plays the game's scenes in the UnityEngine stand-in, turning one
// typed command a line into what a player's clicks, touches and typing would give. See README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public const float FrameLength = 1f / 60;

    /// <summary>Options: --prefs FILE (default prefs.txt in the working folder), --seed N.</summary>
    public static int Main(string[] args)
    {
        string prefs = "prefs.txt";
        int? seed = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
        }
        Boot(prefs, seed);
        for (string line; !Host.Quitting && (line = Console.ReadLine()) != null && Run(line);) { }
        PlayerPrefs.Save();
        return 0;
    }

    public static void Boot(string prefsFile, int? seed)
    {
        Scenes.Register();
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        Host.Start(prefsFile, "Menu");
    }

    /// <summary>Carries out one command; false once the run is to end.</summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        var arg = words.Length > 1 ? words[1] : "";
        var dot = arg.LastIndexOf('.');
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait" when double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (long n = (long)Math.Round(seconds / FrameLength); n > 0 && !Host.Quitting; n--) Host.Frame(FrameLength);
                break;
            case "click" when dot > 0:
                Host.Click(arg.Substring(0, dot), arg.Substring(dot + 1));
                break;
            case "type" when arg != "":
                Host.Type(arg, words.Length > 2 ? words[2] : "");
                break;
            case "press" when arg != "":
                Host.Press(arg);
                break;
            case "release" when arg != "":
                Host.Release(arg);
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All) Host.Out.WriteLine($"{kv.Key}={kv.Value}");
                break;
            case "quit":
                return false;
            default:
                Host.Out.WriteLine("unknown command: " + line.Trim());
                break;
        }
        return !Host.Quitting;
    }

    static void Show()
    {
        Host.Out.WriteLine("scene: " + Host.Scene);
        foreach (var go in Host.Objects.Where(o => o.activeInHierarchy))
        {
            var p = go.transform.position;
            var text = go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
            Host.Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.00} {3:0.00} {4:0}{5}",
                go.name, go.tag, p.x, p.y, Math.Round(Angle(go.transform)) + 0.0, text == null ? "" : $" \"{text}\""));
        }
    }

    /// <summary>The object's turn on the screen, in degrees from -180 to 180.</summary>
    public static float Angle(Transform t)
    {
        var up = t.rotation * Vector2.up;
        return (float)(Math.Atan2(-up.x, up.y) * 180 / Math.PI);
    }
}
