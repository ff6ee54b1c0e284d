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
