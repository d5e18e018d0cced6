// Stand-in for the Unity player loop. The host calls Step once a frame in fixed game time:
// Start for new behaviours, Update, due Invokes, then deferred destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        public static bool quit;

        // Ends every scene object and starts game time again, as a new run of the player.
        public static void Reset()
        {
            foreach (var go in Roots()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); destroys.Clear(); invokes.Clear();
            Time.time = 0;
            Random.InitState(0);
            Input.keys.Clear();
            quit = false;
        }

        public static void Step()
        {
            foreach (var b in behaviours.ToList())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.ToList())
                if (b.live && b.started) Call(b, "Update");
            Time.time += Time.deltaTime;
            foreach (var inv in invokes.Where(i => i.time <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method);
            }
            var due = destroys.ToList();
            destroys.Clear();
            foreach (var d in due) DestroyNow(d);
            Input.keys.Clear();
        }

        public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null && o.inScene && !o.destroyed).ToList(); }

        // An active scene object by name, or by the end of its path; the one drawn last (on top)
        // when there are several.
        internal static GameObject Find(string name)
        {
            return Roots().SelectMany(Walk).LastOrDefault(g => g.activeInHierarchy && (g.name == name || PathOf(g).EndsWith("/" + name)));
        }

        public static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Walk(child.gameObject)) yield return g;
        }

        static string PathOf(GameObject go) { return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name; }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m && c.gameObject.inScene) { behaviours.Add(m); Refresh(m); }
        }

        // Brings each behaviour below go in line with its object's activity: Awake on first
        // activation, then OnEnable or OnDisable.
        internal static void Refresh(GameObject go)
        {
            if (!go.inScene) return;
            foreach (var g in Walk(go))
                foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!behaviours.Contains(m)) behaviours.Add(m);
                    Refresh(m);
                }
        }

        internal static void Refresh(MonoBehaviour m)
        {
            if (m.destroyed || !m.gameObject.inScene) return;
            bool on = m.gameObject.activeInHierarchy;
            if (on && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
            on = on && !m.destroyed;
            if (on == m.live) return;
            m.live = on;
            Call(m, on ? "OnEnable" : "OnDisable");
        }

        internal static void Destroy(Object obj) { if (obj) destroys.Add(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) if (!(c is Transform)) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                go.transform.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (m.live) { m.live = false; Call(m, "OnDisable"); }
                    if (m.awoken) Call(m, "OnDestroy");
                    behaviours.Remove(m);
                }
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) { invokes.Add((target, method, Time.time + delay)); }
        internal static void CancelInvoke(MonoBehaviour target, string method) { invokes.RemoveAll(i => i.target == target && i.method == method); }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static void Call(MonoBehaviour m, string name)
        {
            var key = (m.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = m.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            // An iterator method such as IEnumerator Start is called, but its result is dropped,
            // so its body never runs; Unity starts such a Start as a coroutine.
            method?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 1/30 s here, whereas Unity measures the real time of each
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30; } }
        public static float time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // Keys pressed in this frame; the host adds them and Step clears them.
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }
}
