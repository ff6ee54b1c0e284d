// Stand-in for the Unity engine's saved settings, application, scene loading, sound, sprites, UI
// text and pointer events, written from what the game's scripts and the example host call.
// There is no sound device or renderer: a sound is one printed line. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory, read from and written back to a plain key=value text file.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        /// <summary>For the host: forgets what is kept and reads the file, if there is one.</summary>
        public static void Load(string path)
        {
            values.Clear();
            file = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int at = line.LastIndexOf('=');
                if (at > 0 && int.TryParse(line.Substring(at + 1), out var value)) values[line.Substring(0, at)] = value;
            }
        }

        /// <summary>For the host: every key and value.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => values;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.Quitting = true;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && volume > 0 && volumeScale > 0) Host.Out.WriteLine("sound: " + clip.name);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, replaces the scene with the one the host registered.</summary>
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
