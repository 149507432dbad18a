// Stand-in for the Unity engine (not Unity's code): objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            // Every copy here becomes active, unlike Unity, where copying an inactive object gives
            // an inactive copy.
            copy.activeSelf_ = true;
            foreach (Object o in map.Values)
                if (o is Component c) c.Remap(map);
            Engine.Refresh(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (Component c in Engine.components)
                if (c is T t && !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.IsPrefab) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool prefab;
        internal string scene;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            scene = Engine.SceneForNewObject();
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>Host only: a prefab, kept out of the scene (not found, updated or simulated).</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true, scene = null };

        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        internal bool IsPrefab => Root.prefab;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            activeSelf_ = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour m) Engine.Refresh(m);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (Transform child in transform)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in transform) child.gameObject.Collect(found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !c.destroyed) Engine.Send(m, methodName);
        }

        /// <summary>
        /// The name must match exactly. Unity also reads a name containing '/' as a path through
        /// the hierarchy, which this stub does not.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (g.name == name && !g.destroyed && g.activeInHierarchy && !g.IsPrefab) return g;
            return null;
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf_ = source.activeSelf_ };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyLocal(source.transform);
            if (parent != null) copy.transform.parentRaw = parent;
            if (parent != null) parent.children.Add(copy.transform);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component clone = c.CloneFor(copy);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToArray())
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal Component CloneFor(GameObject owner)
        {
            // Every field, private ones included, is copied shallowly, so a list or array field is
            // shared by the original and the copy. Unity copies only serialized fields and gives
            // the copy its own lists.
            var clone = (Component)MemberwiseClone();
            clone.ResetCopy();
            owner.Attach(clone);
            return clone;
        }

        /// <summary>Clears the engine's own state in a fresh copy.</summary>
        internal virtual void ResetCopy() { }

        internal void Remap(Dictionary<Object, Object> map)
        {
            // Only fields typed as an Object are redirected to the copy; Object references held in
            // arrays or lists keep pointing at the original, whereas Unity also remaps those.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(this) is Object o && map.TryGetValue(o, out Object copy))
                        f.SetValue(this, copy);
        }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        public bool enabled { get => enabled_; set { enabled_ = value; if (this is MonoBehaviour m) Engine.Refresh(m); } }
        public bool isActiveAndEnabled => enabled_ && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started;
        internal override void ResetCopy() => awoken = isOn = started = false;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;

        internal void Advance()
        {
            frame = Engine.frameCount;
            if (!routine.MoveNext()) done = true;
            else if (routine.Current is WaitForSeconds w) w.until = Time.time + w.seconds;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentRaw;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyLocal(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        public Transform parent { get => parentRaw; set => SetParent(value); }

        /// <summary>
        /// Position and rotation are kept but localScale is not changed, so world scale can shift,
        /// unlike Unity's SetParent, which also adjusts localScale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentRaw?.children.Remove(this);
            parentRaw = newParent;
            newParent?.children.Add(this);
            position = pos;
            rotation = rot;
            Engine.Refresh(gameObject);
        }

        internal Vector3 lossyScale => parentRaw == null ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale);

        public Vector3 position
        {
            get => parentRaw == null ? localPosition : parentRaw.position + parentRaw.rotation * Vector3.Scale(parentRaw.lossyScale, localPosition);
            set
            {
                if (parentRaw == null) { localPosition = value; return; }
                Vector3 s = parentRaw.lossyScale;
                Vector3 p = Quaternion.Inverse(parentRaw.rotation) * (value - parentRaw.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentRaw == null ? localRotation : parentRaw.rotation * localRotation;
            set => localRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        /// <summary>
        /// Only direct children are matched by exact name; Unity's Transform.Find also takes '/'
        /// paths into deeper children.
        /// </summary>
        public Transform Find(string name)
        {
            foreach (Transform child in children)
                if (child.name == name) return child;
            return null;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
