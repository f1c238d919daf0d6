// Stand-in for the engine's (Unity's) object model: Object with the engine's null rules,
// GameObject, Component, Behaviour, MonoBehaviour with coroutines, and Transform with its hierarchy.
// The engine itself is not to be had here; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; } = "";

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroyQueue.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // This marks the root of whatever object is given. The engine acts only on root
            // objects or their components, and otherwise logs a warning and does nothing.
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Host.Objects())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t) return t;
            return null;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is woken, with Awake and OnEnable, before its position and rotation are
            // set, so those calls still see the original's placement. The engine places the copy
            // before Awake runs.
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var root = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            var copy = root.Clone(null, map);
            foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            copy.name = root.name + "(Clone)";
            Host.Wake(copy);
            return (T)map[original];
        }

        // References inside the copy point into the copy, as the engine's Instantiate does.
        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object && map.TryGetValue(v, out var m)) f.SetValue(c, m);
                    else if (v is IList list && !(v is string) && list.Cast<object>().Any(e => e is Object))
                    {
                        var l = (IList)(v is Array a ? a.Clone() : Activator.CreateInstance(v.GetType(), list));
                        for (int i = 0; i < l.Count; i++)
                            if (l[i] != null && map.TryGetValue(l[i], out var me)) l[i] = me;
                        f.SetValue(c, l);
                    }
                }
        }
    }

    public class ScriptableObject : Object { }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, keepOnLoad, isAsset;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.scene.Add(this);
        }

        internal GameObject Clone(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelfValue = activeSelfValue };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            map[this] = copy;
            foreach (var c in components) map[c] = c.CloneFor(copy);
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(copy.transform, map);
            return copy;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here. The new component wakes on the next Host.Frame, or
            // when its object is next activated, whereas the engine calls Awake at once on an
            // active object.
            var c = new T();
            Attach(c);
            return c;
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            // Reactivation wakes only behaviours not yet awoken, so earlier ones get no second
            // OnEnable. Deactivation drops coroutines without calling OnDisable. The engine calls
            // OnEnable and OnDisable on each such change.
            if (!was && activeInHierarchy) Host.Wake(this);
            else if (was && !activeInHierarchy)
                foreach (var b in GetComponentsInChildren<MonoBehaviour>(true)) b.coroutines.Clear();
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            void Walk(GameObject go)
            {
                if (!includeInactive && !go.activeInHierarchy) return;
                result.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
                foreach (var child in go.transform.children) Walk(child.gameObject);
            }
            Walk(this);
            return result.ToArray();
        }

        /// <summary>
        /// This compares the whole name only. A path with slashes, which the engine resolves
        /// through the hierarchy, finds only an object literally named so.
        /// </summary>
        public static GameObject Find(string name) => Host.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Objects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Calls the method of that name on every script of this object, whatever its access.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Host.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal virtual Component CloneFor(GameObject owner)
        {
            if (this is Transform t) return owner.transform;
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m)
            {
                m.coroutines = new List<(IEnumerator, int)>();
                m.awoken = m.started = false;
            }
            owner.components.Add(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        // Each running coroutine with the frame it last ran in; `yield return null` waits for the next frame.
        internal List<(IEnumerator routine, int frame)> coroutines = new List<(IEnumerator, int)>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // There is no check that the object is active, whereas the engine refuses to start a
            // coroutine on an inactive object and logs an error.
            if (routine.MoveNext()) coroutines.Add((routine, Time.frameCount));
            return new Coroutine();
        }

        public void StopAllCoroutines() => coroutines.Clear();
    }

    public class Coroutine { }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentValue;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public Transform root => parentValue == null ? this : parentValue.root;

        public void SetParent(Transform newParent)
        {
            // As in the engine, a transform cannot become its own ancestor.
            for (var t = newParent; t is object; t = t.parentValue)
                if (ReferenceEquals(t, this)) return;
            // The world position, rotation and scale are kept, as the engine does by default.
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
            var ps = newParent == null ? Vector3.one : newParent.lossyScale;
            localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Translate(Vector3 t) => position += rotation * t;
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 axis, float angle, Space space)
        {
            if (space == Space.World) rotation = Quaternion.AngleAxis(angle, axis) * rotation;
            else localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Vector3 target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target - position, worldUp);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
    }
}
