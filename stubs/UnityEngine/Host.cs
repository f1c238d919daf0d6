// Stand-in for the engine's (Unity's) player loop, for tests and the example: it holds the scene's
// objects and runs the frames in the engine's order. Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Objects() => scene.Where(g => !g.destroyed && !g.isAsset).ToList();

        /// <summary>An empty scene at time 0, with no input, prefs in memory only and no tweens.</summary>
        public static void Reset()
        {
            foreach (var go in scene) go.destroyed = true;
            scene.Clear();
            destroyQueue.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Reset();
            DG.Tweening.DOTween.tweens.Clear();
            SceneManager.Reset();
            Cursor.visible = true;
            Cursor.texture = null;
            Application.quitRequested = false;
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
            Random.rng = new System.Random(1);
            Steamworks.SteamUserStats.achievements.Clear();
            Steamworks.SteamUserStats.stored.Clear();
        }

        /// <summary>Runs n frames: wake, FixedUpdate, physics, Update, coroutines, tweens, LateUpdate, end of frame.</summary>
        public static void Frame(int n = 1)
        {
            for (int i = 0; i < n; i++)
            {
                foreach (var go in Objects()) if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
                foreach (var b in Running()) if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
                // FixedUpdate runs exactly once per frame here, even while timeScale is zero. The
                // engine runs it zero or more times per frame to keep pace with its fixed steps,
                // and stops calling it at a time scale of zero.
                foreach (var b in Running()) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate", null);
                foreach (var body in Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList()) body.Step();
                foreach (var b in Running()) if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);
                foreach (var b in Running().OfType<MonoBehaviour>()) if (b.started && b.gameObject.activeInHierarchy) Resume(b);
                DG.Tweening.DOTween.Update(Time.deltaTime);
                foreach (var b in Running()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
                Time.time += Time.deltaTime;
                Time.frameCount++;
                EndOfFrame();
                Input.EndFrame();
            }
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds) => Frame((int)Math.Round(seconds / Time.fixedDeltaTime));

        /// <summary>Sets a serialized field, as the scene file would.</summary>
        public static void Set(object component, string field, object value)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = component.GetType(); t != null; t = t.BaseType)
            {
                // The engine's own components keep their serialized values in properties here.
                var f = t.GetField(field, all);
                var p = f == null ? t.GetProperty(field, all) : null;
                var type = f?.FieldType ?? p?.PropertyType;
                if (type == null) continue;
                if (value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type);
                if (f != null) f.SetValue(component, value);
                else p.SetValue(component, value);
                return;
            }
            throw new ArgumentException($"{component.GetType().Name} has no field {field}");
        }

        public static void PressKey(KeyCode key) => Input.down.Add(key);
        public static void HoldKey(KeyCode key) { Input.down.Add(key); Input.held.Add(key); }
        public static void ReleaseKey(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetMouseButton(int button, bool down)
        {
            if (down) { Input.buttons.Add(button); Input.buttonsDown.Add(button); }
            else { Input.buttons.Remove(button); Input.buttonsUp.Add(button); }
        }
        public static Vector3 MousePosition { get => Input.mousePosition; set => Input.mousePosition = value; }

        /// <summary>Takes the object out of the scene as an asset (a prefab) that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.isAsset = true;
            return go;
        }

        static List<Behaviour> Running() =>
            Objects().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => !b.destroyed && b.awoken).ToList();

        internal static void Wake(GameObject root)
        {
            var found = root.GetComponentsInChildren<Behaviour>(false).Where(b => !b.awoken).ToList();
            foreach (var b in found) { b.awoken = true; Deserialize(b); Call(b, "Awake", null); }
            foreach (var b in found) if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
        }

        // As the engine's serializer does, a serialized string, list or array that the scene left
        // unset is empty rather than null.
        static void Deserialize(Behaviour b)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(b) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(b, "");
                    else if (f.FieldType.IsArray) f.SetValue(b, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(b, Activator.CreateInstance(f.FieldType));
                }
        }

        static void Resume(MonoBehaviour b)
        {
            foreach (var c in b.coroutines.ToList())
            {
                if (!b.coroutines.Contains(c) || c.frame == Time.frameCount) continue;
                b.coroutines.Remove(c);
                // Whatever the coroutine yielded, it resumes on the next frame. A WaitForSeconds
                // or any other yield instruction gets no longer wait here, unlike in the engine.
                if (c.routine.MoveNext()) b.coroutines.Add((c.routine, Time.frameCount));
            }
        }

        internal static void Call(Component target, string name, object arg)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a script is logged and the frame goes on.
                Debug.LogException(e.InnerException);
            }
        }

        static void EndOfFrame()
        {
            foreach (var (obj, time) in destroyQueue.ToList())
            {
                if (time > Time.time + 1e-4f) continue;
                destroyQueue.Remove((obj, time));
                if (obj is GameObject go)
                {
                    go.transform.parent?.children.Remove(go.transform);
                    Kill(go);
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
            SceneManager.EndOfFrame();
        }

        // Destroys the object with its children.
        static void Kill(GameObject root)
        {
            foreach (var go in root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
                scene.Remove(go);
            }
        }

        internal static void UnloadScene()
        {
            foreach (var go in Objects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) Kill(go);
            destroyQueue.RemoveAll(d => !d.obj);
        }
    }
}
