// Stand-in for the Unity engine (not Unity's code): input, time, logging, the application, the cursor and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Tab, Escape, LeftShift, E, F, G, M, R, V, Alpha1, Alpha2, Alpha3, Alpha4 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>();
        static readonly bool[] mouse = new bool[3], wasMouse = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !wasHeld.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(KeyOf(name));
        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonDown(int button) => mouse[button] && !wasMouse[button];
        public static bool GetMouseButtonUp(int button) => !mouse[button] && wasMouse[button];
        public static bool GetButton(string name) => name == "Fire1" && mouse[0];
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static float GetAxisRaw(string name) => GetAxis(name);

        /// <summary>Host only: "e", "1" to "4", or a KeyCode's name.</summary>
        public static KeyCode KeyOf(string name) =>
            name.Length == 1 && char.IsDigit(name[0]) ? (KeyCode)Enum.Parse(typeof(KeyCode), "Alpha" + name) : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        /// <summary>Host only.</summary>
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        /// <summary>Host only.</summary>
        public static void SetMouseButton(int button, bool down) => mouse[button] = down;
        /// <summary>Host only.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void EndFrame()
        {
            wasHeld.Clear();
            wasHeld.UnionWith(held);
            Array.Copy(mouse, wasMouse, 3);
        }

        internal static void Clear()
        {
            held.Clear(); wasHeld.Clear(); axes.Clear();
            Array.Clear(mouse); Array.Clear(wasMouse);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("Log: " + message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>Host only: set once Quit has run; the host then stops.</summary>
        public static bool quitRequested;
        public static bool isPlaying => true;

        public static void Quit()
        {
            foreach (MonoBehaviour m in Engine.Live<MonoBehaviour>())
                if (m.isActiveAndEnabled) Engine.Send(m, "OnApplicationQuit");
            quitRequested = true;
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public class HideInInspector : Attribute { }
    public class ExecuteAlways : Attribute { }
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    /// <summary>Stand-in for the analytics service: writes the event on standard output.</summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var fields = new List<string>();
            foreach (var pair in eventData) fields.Add(pair.Key + "=" + pair.Value);
            Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", fields));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> registry = new Dictionary<string, Action>();
        static readonly List<string> loaded = new List<string>();
        static readonly List<(string name, LoadSceneMode mode, bool unload)> pending = new List<(string, LoadSceneMode, bool)>();

        /// <summary>Host only: the code that builds a scene, standing in for its asset.</summary>
        public static void Register(string name, Action build) => registry[name] = build;
        /// <summary>Host only: the loaded scenes, first loaded first.</summary>
        public static IReadOnlyList<string> loadedScenes => loaded;
        internal static string First => loaded.Count > 0 ? loaded[0] : null;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => pending.Add((sceneName, mode, false));
        public static void UnloadSceneAsync(string sceneName) => pending.Add((sceneName, LoadSceneMode.Additive, true));

        internal static void Clear() { registry.Clear(); loaded.Clear(); pending.Clear(); }

        internal static void RunPending()
        {
            var now = pending.ToArray();
            pending.Clear();
            foreach (var (name, mode, unload) in now)
            {
                if (!unload && !registry.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered"); continue; }
                if (unload || mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in Engine.objects.ToArray())
                        if (g.scene != null && (unload ? g.scene == name : true)) Engine.DestroyNow(g);
                    if (unload) loaded.Remove(name); else loaded.Clear();
                }
                if (unload) continue;
                loaded.Add(name);
                Engine.Build(name, registry[name]);
            }
        }
    }
}
