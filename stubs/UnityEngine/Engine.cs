// Stand-in for the Unity engine and TextMeshPro: values, renderers, logging, time, assets,
// player prefs and audio, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component { public string text; }

    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Debug
    {
        public static void Log(object message) { Send(message, "", LogType.Log); }
        public static void LogWarning(object message) { Send(message, "", LogType.Warning); }
        public static void LogError(object message) { Send(message, "", LogType.Error); }
        public static void LogException(Exception exception) { Send(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }

        static void Send(object message, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) Console.Error.WriteLine("[" + type + "] " + message + (stackTrace == "" ? "" : "\n" + stackTrace));
            Application.Log(message + "", stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        /// <summary>The device's network; the host sets it.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Where the save lives; the host may set it.</summary>
        public static string persistentDataPath = Path.Combine(Environment.CurrentDirectory, "save");

        /// <summary>The host's browser.</summary>
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

        internal static void Log(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }
        internal static void Reset() { logMessageReceived = null; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60; } }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    /// <summary>Reads the game's Resources folder as copied beside the assemblies.</summary>
    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<Type, string> endings = new Dictionary<Type, string> { { typeof(GameObject), ".prefab" }, { typeof(Sprite), ".png" }, { typeof(AudioClip), ".wav" } };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            var file = Path.Combine(root, path + endings[type]);
            if (cache.TryGetValue(file, out var found)) return found;
            if (!File.Exists(file)) return null;
            Object asset = type == typeof(GameObject) ? Prefab.Read(file) : type == typeof(AudioClip) ? AudioClip.Read(file) : new Sprite();
            asset.name = Path.GetFileNameWithoutExtension(file);
            return cache[file] = asset;
        }

        /// <summary>Every asset of the type in a folder, or the one asset at that path.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var folder = Path.Combine(root, path);
            var names = Directory.Exists(folder) ? Directory.GetFiles(folder, "*" + endings[typeof(T)]).OrderBy(f => f).Select(f => Path.Combine(path, Path.GetFileNameWithoutExtension(f))) : new[] { path };
            return names.Select(Load<T>).Where(a => a != null).ToArray();
        }
    }

    /// <summary>
    /// A prefab in plain text: two spaces of indent a level, a leading '-' for an inactive object,
    /// then the name and its components, Type(field=value;field=value).
    /// </summary>
    static class Prefab
    {
        internal static GameObject Read(string file)
        {
            var stack = new List<GameObject>();
            foreach (var line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int depth = (line.Length - line.TrimStart().Length) / 2;
                var text = line.Trim();
                var go = new GameObject(text.TrimStart('-').Split(' ')[0], true);
                go.activeSelf = !text.StartsWith("-");
                foreach (Match m in Regex.Matches(text.Substring(text.IndexOf(go.name) + go.name.Length), @"(\w+)(?:\(([^)]*)\))?"))
                {
                    var c = go.AddComponent(FindType(m.Groups[1].Value));
                    foreach (var pair in m.Groups[2].Value.Split(';').Where(p => p.Contains("=")))
                    {
                        var field = c.GetType().GetField(pair.Substring(0, pair.IndexOf('=')));
                        field.SetValue(c, Parse(field.FieldType, pair.Substring(pair.IndexOf('=') + 1)));
                    }
                }
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth > 0) { go.transform.parentTF = stack[depth - 1].transform; stack[depth - 1].transform.children.Add(go.transform); }
                stack.Add(go);
            }
            return stack[0];
        }

        static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        static object Parse(Type type, string value)
        {
            if (type == typeof(Sprite)) return new Sprite { name = value };
            if (type == typeof(Sprite[])) return value.Split(',').Select(v => new Sprite { name = v.Trim() }).ToArray();
            if (type == typeof(string)) return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (System.IO.File.Exists(File))
                        foreach (var line in System.IO.File.ReadAllLines(File).Where(l => l.Contains('\t'))) values[line.Split('\t')[0]] = line.Split('\t')[1];
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>The length comes from the WAV header: the data chunk's size over the byte rate.</summary>
        internal static AudioClip Read(string file)
        {
            var bytes = System.IO.File.ReadAllBytes(file);
            int byteRate = BitConverter.ToInt32(bytes, 28), at = 12;
            while (System.Text.Encoding.ASCII.GetString(bytes, at, 4) != "data") at += 8 + BitConverter.ToInt32(bytes, at + 4);
            return new AudioClip { length = (float)BitConverter.ToInt32(bytes, at + 4) / byteRate };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        float playedAt;
        readonly List<(AudioClip clip, float at)> oneShots = new List<(AudioClip, float)>();

        public bool isPlaying { get { return clip != null && playedAt >= 0 && Time.time < playedAt + clip.length; } }
        public void Play() { playedAt = Time.time; }
        public void Stop() { playedAt = -1; }

        public void PlayOneShot(AudioClip shot, float volumeScale = 1)
        {
            if (shot == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip"); return; }
            oneShots.Add((shot, Time.time));
        }

        internal IEnumerable<string> Playing()
        {
            oneShots.RemoveAll(s => Time.time >= s.at + s.clip.length);
            return (isPlaying ? new[] { clip.name } : new string[0]).Concat(oneShots.Select(s => s.clip.name)).Select(n => mute ? n + "(muted)" : n);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not in the repository: a load only clears the scene at the end of the frame.</summary>
    public static class SceneManager
    {
        internal static string pending;
        public static void LoadScene(string sceneName) { pending = sceneName; }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
