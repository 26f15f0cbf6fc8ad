// Stand-in for Unity's engine: the built-in components and assets the scripts use, the log, the screen
// of a portrait phone, PlayerPrefs kept in a file, and Resources (blank placeholder prefabs and art). See README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.objects)
                {
                    Camera c = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (c != null)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>An orthographic camera: the screen's height spans twice orthographicSize around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                p.y + (position.y / Screen.height * 2 - 1) * halfHeight, p.z + position.z);
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName) { state = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Not Unity's: what every source has played, for the host to read (no sound here).</summary>
        public static List<string> Played = new List<string>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            Played.Add(clip != null ? clip.name : "(none)");
        }

        public void PlayOneShot(AudioClip clip) { Played.Add(clip.name); }
    }

    /// <summary>Kept in memory, loaded at first use from PlayerPrefs.txt (or the file PLAYERPREFS_FILE names), written on Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] part = line.Split('\t');
                            string raw = Uri.UnescapeDataString(part[2]);
                            values[Uri.UnescapeDataString(part[0])] = part[1] == "i" ? int.Parse(raw, CultureInfo.InvariantCulture)
                                : part[1] == "f" ? float.Parse(raw, CultureInfo.InvariantCulture) : (object)raw;
                        }
                    }
                }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + type + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    /// <summary>
    /// The game's assets are not in this repository: a component type gives a blank placeholder prefab, a sprite or
    /// clip a blank one named after the path; a TextAsset is read from Resources/&lt;path&gt;.csv (or .txt) beside the program.
    /// </summary>
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = Make(typeof(T), path);
                loaded[key] = asset;
            }
            return (T)asset;
        }

        static Object Make(Type type, string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                string found = File.Exists(file + ".csv") ? file + ".csv" : File.Exists(file + ".txt") ? file + ".txt" : null;
                return found == null ? null : new TextAsset(File.ReadAllText(found)) { name = name };
            }
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                Object art = (Object)Activator.CreateInstance(type);
                art.name = name;
                return art;
            }
            GameObject prefab = new GameObject(name, true, true);
            return type == typeof(GameObject) ? prefab : (Object)prefab.AddComponent(type);
        }
    }

    /// <summary>A Java object; only java.util.HashMap is here (put and get), as the SDK hands it in.</summary>
    public class AndroidJavaObject
    {
        readonly Dictionary<object, object> map = new Dictionary<object, object>();

        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args)
        {
            object old;
            map.TryGetValue(args[0], out old);
            if (methodName == "put")
            {
                map[args[0]] = args[1];
            }
            return (T)old;
        }
    }

    /// <summary>A C# implementation of a Java interface: Java's calls arrive through Invoke by the method's name.</summary>
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            System.Reflection.MethodInfo m = GetType().GetMethod(methodName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return m.Invoke(this, args) as AndroidJavaObject;
        }
    }
}
