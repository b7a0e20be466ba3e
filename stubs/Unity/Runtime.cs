// Stand-in for the Unity engine (UnityEngine): time, input, logging, saved preferences, the machine,
// cameras, ray casts, IMGUI buttons, textures, renderers and the Inspector attributes.
// Settings: PLAYERPREFS_FILE (default playerprefs.json) holds PlayerPrefs; UNITY_LOG_FILE, when set,
// takes Debug.Log instead of the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => rng.Next(min, max);
        /// <summary>
        /// Returns a value from min up to but not including max, unlike Unity's float Range, which
        /// can also return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public enum KeyCode { Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6 }

    /// <summary>The host holds keys and clicks; a click counts as the mouse going down in the next frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static bool clicked, clickPending;
        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        /// <summary>
        /// Only button 0 can ever report a press here, unlike Unity, which also reports the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        public static void Click(Vector3 at) { mousePosition = at; clickPending = true; }
        internal static void BeginFrame() { clicked = clickPending; clickPending = false; }
    }

    public static class Debug
    {
        static TextWriter output;
        static TextWriter Output => output ??= Environment.GetEnvironmentVariable("UNITY_LOG_FILE") is string f && f != ""
            ? new StreamWriter(f, true) { AutoFlush = true } : Console.Out;
        public static void Log(object message) => Output.WriteLine(message);
        public static void LogError(object message) => Output.WriteLine("Error: " + message);
    }

    /// <summary>Kept as a JSON object in the file that PLAYERPREFS_FILE names; every change is saved.</summary>
    public static class PlayerPrefs
    {
        static string loaded;
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values()
        {
            string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
            if (path == loaded) return values;
            loaded = path;
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                    values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values().TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            Values()[key] = value;
            File.WriteAllText(loaded, JsonSerializer.Serialize(values));
        }
    }

    public static class SystemInfo
    {
        /// <summary>Megabytes of memory this process may use on this machine.</summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[Browser] open " + url);
    }

    /// <summary>Looks along +z; one screen pixel is one world unit from the camera's position.</summary>
    public class Camera : Component
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position + new Vector3(p.x, p.y, 0f), new Vector3(0f, 0f, 1f));
        public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest active box collider that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            // Only box colliders are tested, unlike Unity, which casts against every collider
            // type; the ray has no length limit or layer mask.
            foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 c = b.transform.position + b.center, h = b.size * 0.5f;
                float near = 0f, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (Math.Abs(d) < 1e-6f) { if (o < c[i] - h[i] || o > c[i] + h[i]) far = -1f; continue; }
                    float t1 = (c[i] - h[i] - o) / d, t2 = (c[i] + h[i] - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best) { best = near; hitInfo.collider = b; }
            }
            return hitInfo.collider;
        }
    }

    public static class GUI
    {
        /// <summary>True in the OnGUI pass of the frame after a click inside the rect.</summary>
        public static bool Button(Rect position, Texture image) => Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        /// <summary>
        /// The pivot argument is ignored, unlike Unity, which stores it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Every read returns this one shared material, unlike Unity, which gives each renderer its
        /// own copy the first time material is read.
        /// </summary>
        public Material material = new Material();
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HideInInspectorAttribute : Attribute { }
}

// Namespaces that the scripts import and take nothing from.
namespace UnityEngine.EventSystems { static class Namespace { } }
namespace UnityEngine.SceneManagement { static class Namespace { } }
namespace UnityEngine.Advertisements { static class Namespace { } }
