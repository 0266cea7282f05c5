// Stand-in for Unity's engine: objects, components, frames and scenes, only as far as the game's scripts
// call them, and Engine, the host's side that the editor and player would play (scenes, keys, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object (or a component of one) equals null.
        static bool Dead(Object o) => o is null || o.destroyed || (o as Component)?.gameObject.destroyed == true;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The copy gets Awake and Start only at the next Frame, where Unity runs Awake inside
        /// Instantiate; only public fields are carried over, where Unity also copies private
        /// serialized ones.
        /// </summary>
        public static GameObject Instantiate(GameObject original) => Engine.Copy(original);
        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);
        /// <summary>
        /// Only the target is kept: its children are ended by the next load here, where Unity keeps
        /// the whole hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        internal bool live = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>The host's side: registers scenes, steps frames, presses keys and makes objects touch.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new(), doomed = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
        public static readonly Dictionary<string, Action> scenes = new();
        public static bool quit;

        /// <summary>Objects in the active scene or kept across loads, in the order they were made.</summary>
        public static List<GameObject> Live() => objects.Where(g => g.live).ToList();

        /// <summary>Ends every object, key and time, as a new start of the program.</summary>
        public static void Reset()
        {
            End(objects.ToList());
            doomed.Clear();
            routines.Clear();
            Input.held.Clear();
            Input.downAt.Clear();
            Input.upAt.Clear();
            Time.frameCount = 0;
            quit = false;
        }

        /// <summary>Takes an object and its children out of the scene: it gets no messages, only its copies do.</summary>
        public static GameObject Prefab(GameObject root)
        {
            Tree(root).ForEach(g => g.live = false);
            return root;
        }

        static List<GameObject> Tree(GameObject root) => objects.Where(g => Within(g.transform, root.transform)).ToList();
        static bool Within(Transform t, Transform root) => t != null && (t == root || Within(t.parent, root));

        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            foreach (var g in Tree(original))
            {
                var copy = new GameObject(g == original ? g.name + "(Clone)" : g.name) { tag = g.tag };
                map[g] = copy;
                map[g.transform] = copy.transform;
                foreach (var c in g.components.Skip(1)) map[c] = copy.Add(c.GetType());
            }
            foreach (var (from, to) in map.Where(p => p.Key is Component).ToList())
                foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(to, Map(f.GetValue(from), map));
            return (GameObject)map[original];
        }

        // A reference into the original leads to the matching part of the copy; arrays are copied too.
        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var m)) return m;
            if (value is not Array a) return value;
            var copy = (Array)a.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
            return copy;
        }

        internal static void Load(string name)
        {
            End(Live().Where(g => !g.kept));
            SceneManagement.SceneManager.active.name = name;
            scenes[name]();
        }

        public static void Frame()
        {
            Time.frameCount++;
            for (List<MonoBehaviour> fresh; (fresh = Scripts().Where(b => !b.awoken).ToList()).Count > 0;)
                foreach (var b in fresh)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (var b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate and Update go to every script, enabled or not; Unity skips disabled
            // behaviours.
            foreach (var b in Scripts()) Send(b, "FixedUpdate");
            foreach (var g in Live())
                if (g.GetComponent<Rigidbody2D>() is { } rb) g.transform.position += (Vector3)(rb.velocity * .02f);
            foreach (var b in Scripts()) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (r.at <= Time.time + 1e-4f && routines.Remove(r) && r.owner != null) Step(r.owner, r.routine);
            End(doomed);
            doomed.Clear();
        }

        static void End(IEnumerable<GameObject> gone)
        {
            foreach (var g in gone)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            // A routine that yields null when begun during a Frame is resumed later in that same
            // Frame, where Unity waits for the next frame.
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Calls a message by name, private or public; an exception is logged, as Unity's console does.</summary>
        public static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) return false;
            try { m.Invoke(b, args); }
            catch (Exception e) { Debug.Log((e.InnerException ?? e).Message); }
            return true;
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.downAt[key] = Time.frameCount + 1;
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.upAt[key] = Time.frameCount + 1;
        }

        /// <summary>Two objects meet: each one's scripts hear of the other's collider, if both have one enabled.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            // isTrigger is not checked, so the scripts hear of the contact even if neither
            // collider is a trigger, unlike Unity.
            if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
            foreach (var s in a.GetComponents<MonoBehaviour>()) Send(s, "OnTriggerEnter2D", cb);
            foreach (var s in b.GetComponents<MonoBehaviour>()) Send(s, "OnTriggerEnter2D", ca);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Loads at once, ending the old objects within the call, where Unity finishes a LoadScene
        /// in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    // Only imported by the scripts, which use none of its types.
    class Module { }
}
