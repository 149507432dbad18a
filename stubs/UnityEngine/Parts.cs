// Stand-in for the Unity engine (not Unity's code): animation, sound, camera, light, materials, UI and navigation.
// Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Host only: a state's clip length (0 holds) and an optional event.</summary>
        public struct Clip { public float length, eventTime; public string eventFunction; }
        /// <summary>Host only: the controller's data.</summary>
        public string defaultState;
        public Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string current;
        float played;

        internal override void ResetCopy() { bools = new Dictionary<string, bool>(bools); current = null; }
        string State => current ?? defaultState;

        public void Play(string stateName)
        {
            if (stateName == State) return;
            current = stateName;
            played = 0;
        }

        /// <summary>
        /// layerIndex is ignored in this stub; Unity reports the current state of the layer given.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(State);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        internal void Advance(float dt)
        {
            if (State == null || !clips.TryGetValue(State, out Clip clip)) return;
            float before = played;
            played += dt;
            if (clip.eventFunction != null && before < clip.eventTime && played >= clip.eventTime) gameObject.SendMessage(clip.eventFunction);
            if (clip.length > 0 && played >= clip.length) { current = defaultState; played = 0; }
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        /// <summary>
        /// Only the bare state name matches here; Unity's IsName also accepts the name prefixed
        /// with its layer.
        /// </summary>
        public bool IsName(string name) => state == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        internal override void ResetCopy() => isPlaying = false;
        /// <summary>
        /// Nothing lowers isPlaying here except ResetCopy, so it stays true after Play; in Unity it
        /// turns false once the clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Live<Camera>())
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }

    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public LightType type = LightType.Point;
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>Host only: the material that the renderer's own copy is made from.</summary>
        public Material sharedMaterial = new Material();
        Material own;
        internal override void ResetCopy() => own = null;
        /// <summary>
        /// The copy carries only the shared material's name and color, whereas Unity's material
        /// property clones the whole shared material.
        /// </summary>
        public Material material => own ??= new Material { name = sharedMaterial.name, color = sharedMaterial.color };
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor, ambientLight;
        public static Light sun;
        internal static void Clear() { fog = false; fogColor = ambientLight = default; sun = null; }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        public Color Evaluate(float time)
        {
            if (colorKeys.Length == 0) return Color.white;
            GradientColorKey previous = colorKeys[0];
            foreach (GradientColorKey key in colorKeys)
            {
                if (time <= key.time)
                    return key.time <= previous.time ? key.color : Color.Lerp(previous.color, key.color, (time - previous.time) / (key.time - previous.time));
                previous = key;
            }
            return previous.color;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
        /// <summary>Host only: a mixer exposing the given parameters.</summary>
        public AudioMixer(params string[] parameters) { foreach (string p in parameters) exposed[p] = 0; }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit { public Vector3 position; }

    public static class NavMesh
    {
        /// <summary>Every point counts as on the mesh: the point asked for is the point found (agents keep to the ground as they move).</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, acceleration = 8;
        bool hasPath;
        Vector3 target;
        public Vector3 destination { get => target; set => SetDestination(value); }
        /// <summary>
        /// This always succeeds, and Advance then moves the agent in a straight line at full speed,
        /// ignoring acceleration; Unity plans a path across the mesh and speeds up gradually.
        /// </summary>
        public bool SetDestination(Vector3 point) { target = point; hasPath = true; return true; }

        internal void Advance(float dt)
        {
            if (!hasPath) return;
            Vector3 to = new Vector3(target.x - transform.position.x, 0, target.z - transform.position.z);
            Vector3 next = transform.position + (to.magnitude <= speed * dt ? to : to.normalized * (speed * dt));
            float ground = Physics.GroundBelow(next);
            if (ground > float.NegativeInfinity) transform.position = new Vector3(next.x, ground, next.z);
        }
    }
}
