// Stand-in for UnityEngine's built-in components and services (camera, sprites, 2D physics, animator, audio, input, time, log, saved settings): state only, no rendering or sound output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, Vector2 size) { this.name = name; this.size = size; }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Camera : Behaviour
    {
        public const float ScreenWidth = 1280, ScreenHeight = 720;
        public float orthographicSize = 5f;
        /// <summary>
        /// The aspect here is fixed at 1280/720, unlike Unity, which takes it from the actual
        /// screen or viewport.
        /// </summary>
        public float aspect => ScreenWidth / ScreenHeight;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => Engine.Find(g => g.tag == "MainCamera" && g.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        /// <summary>Screen pixels (0,0 bottom left) to world units; z is the distance from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / ScreenWidth - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / ScreenHeight - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.size;
                // The bounds are centred on the position and ignore rotation, unlike Unity, whose
                // bounds enclose the rotated sprite.
                return new Bounds(transform.position, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>Units per second; moves the object each frame (no gravity, no collision response).</summary>
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // The box has no offset and ignores rotation, unlike Unity's BoxCollider2D.
                return new Bounds(transform.position, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>Optional animation event: eventDelay seconds after SetInteger, eventMethod is called on this object.</summary>
        public string eventMethod;
        public float eventDelay;
        internal float eventTimer = -1;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetInteger(string name, int value)
        {
            ints[name] = value;
            if (!string.IsNullOrEmpty(eventMethod)) eventTimer = eventDelay;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, isPlaying;
        public float volume = 1f;
        public void Play() { isPlaying = enabled; }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime here is one fixed step, unlike Unity, which measures it each frame.
        /// </summary>
        public static float deltaTime = Engine.FrameTime;
        public static float time;
    }

    public static class Debug
    {
        /// <summary>Appends to Player.log beside the saved settings.</summary>
        public static void Log(object message)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.FilePath));
            File.AppendAllText(Path.Combine(dir, "Player.log"), message + Environment.NewLine);
        }
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the current frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
    }

    public static class Input
    {
        internal static bool down;
        internal static int downFrame = -1;
        internal static Vector2 pointer;
        /// <summary>
        /// Only button 0 ever reads as pressed, unlike Unity, where buttons 1 and 2 also respond.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down && downFrame == Engine.frameCount;
        public static bool GetMouseButton(int button) => button == 0 && down;
        public static Vector3 mousePosition => pointer;
        public static Touch[] touches => down ? new[] { new Touch { fingerId = 0, position = pointer } } : new Touch[0];
    }

    /// <summary>Saved at once to a text file: name, type and value per line, tab-separated.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<string, string>> values;
        internal static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "PlayerPrefs.txt";

        internal static void Unload() { values = null; }

        static Dictionary<string, KeyValuePair<string, string>> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, KeyValuePair<string, string>>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] f = line.Split('\t');
                    if (f.Length == 3) values[f[0]] = new KeyValuePair<string, string>(f[1], f[2]);
                }
            return values;
        }

        static string Get(string key, string type) => Values().TryGetValue(key, out var v) && v.Key == type ? v.Value : null;

        static void Set(string key, string type, string value)
        {
            Values()[key] = new KeyValuePair<string, string>(type, value);
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "\t" + kv.Value.Key + "\t" + kv.Value.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key) => int.Parse(Get(key, "int") ?? "0", CultureInfo.InvariantCulture);
        public static float GetFloat(string key) => float.Parse(Get(key, "float") ?? "0", CultureInfo.InvariantCulture);
        public static string GetString(string key) => Get(key, "string") ?? "";
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value); }
    }
}
