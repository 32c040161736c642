// Stand-in for the Unity engine: the player loop that the engine runs and the start drives.
// It holds the build list of scenes, runs one frame per call (one fixed step of Time.deltaTime),
// and prints what scripts log or throw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool loading;
        private static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        private static int activeScene = -1;
        private static int pendingScene = -1;
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly HashSet<Renderer> visible = new HashSet<Renderer>();

        /// <summary>
        /// Where Debug.Log, opened links and script exceptions are printed.
        /// </summary>
        public static TextWriter Out = Console.Out;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quitRequested;

        public static int ActiveSceneIndex => activeScene;
        public static string ActiveSceneName => activeScene < 0 ? "" : buildList[activeScene].Key;

        /// <summary>
        /// Objects of the loaded scene, prefabs left out, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed && !g.isPrefab).ToList();

        /// <summary>
        /// Adds a scene to the build list; its index is its place in the list. The builder makes
        /// the scene's objects when it loads.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            buildList.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>
        /// Drops every scene, object and registered scene, for a new start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) MarkDestroyed(g);
            objects.Clear();
            destroyQueue.Clear();
            buildList.Clear();
            touching.Clear();
            visible.Clear();
            activeScene = pendingScene = -1;
            quitRequested = false;
            Input.Reset();
        }

        /// <summary>
        /// Keeps a built object out of the scene, as a prefab for Instantiate.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= buildList.Count)
                throw new ArgumentException("Scene " + index + " is not in the build list");
            pendingScene = index;
        }

        internal static int IndexOf(string name) => buildList.FindIndex(s => s.Key == name);

        /// <summary>
        /// Loads a scene at once (the start uses it for the first scene).
        /// </summary>
        public static void LoadNow(int index)
        {
            RequestLoad(index);
            EndOfFrame();
        }

        /// <summary>
        /// Each call runs FixedUpdate exactly once, with the same step as Update, whereas Unity
        /// runs FixedUpdate zero or more times per frame on its own fixed timestep.
        /// </summary>
        public static void Frame()
        {
            StartNew();
            Phase("FixedUpdate");
            Physics();
            Phase("Update");
            Phase("LateUpdate");
            foreach (Animator a in Components<Animator>()) a.Advance(Time.deltaTime);
            Visibility();
            EndOfFrame();
        }

        private static List<T> Components<T>()
        {
            var list = new List<T>();
            foreach (GameObject g in SceneObjects)
                if (g.activeInHierarchy)
                    list.AddRange(g.components.OfType<T>());
            return list;
        }

        private static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.owner.activeInHierarchy && !m.owner.isPrefab;

        private static void StartNew()
        {
            foreach (MonoBehaviour m in Components<MonoBehaviour>())
                if (!m.started && Runs(m)) { m.started = true; Call(m, "Start"); }
        }

        private static void Phase(string method)
        {
            foreach (MonoBehaviour m in Components<MonoBehaviour>())
            {
                if (!Runs(m) || Find(m.GetType(), method) == null) continue;
                if (!m.started) { m.started = true; Call(m, "Start"); }
                if (Runs(m)) Call(m, method);
            }
        }

        internal static void Awake(MonoBehaviour m)
        {
            if (m.awoken) return;
            m.awoken = true;
            Call(m, "Awake");
        }

        /// <summary>
        /// An object that comes into the scene, or turns active, wakes its scripts and starts the
        /// clips that play when it is enabled.
        /// </summary>
        internal static void Activate(GameObject go)
        {
            // Scripts are woken and clips started, but OnEnable is never called, while Unity calls
            // it after Awake on each enabled script.
            foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>())
                if (m.enabled) Awake(m);
            foreach (Animator a in go.GetComponentsInChildren<Animator>())
                a.Play(null, 0);
        }

        private static MethodInfo Find(Type type, string method)
        {
            string key = type.FullName + "." + method;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length <= 1);
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls a script's method by name. What the script throws is printed and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour m, string method, object argument = null)
        {
            MethodInfo mi = Find(m.GetType(), method);
            if (mi == null) return;
            try
            {
                mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Out.WriteLine(inner.GetType().Name + " in " + m.GetType().Name + "." + method + ": " + inner.Message);
            }
        }

        /// <summary>
        /// Every overlapping pair where at least one side has a Rigidbody2D gets OnTriggerEnter2D
        /// and OnTriggerExit2D, with no isTrigger check and no OnCollision messages. Unity sends
        /// trigger messages only when one of the two colliders is a trigger. Overlap here is a box
        /// test on the bounds.
        /// </summary>
        private static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D body in Components<Rigidbody2D>())
                body.Step(dt);

            var colliders = Components<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.owner == b.owner || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
                Send(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (!pair.Item1.destroyed && !pair.Item2.destroyed && pair.Item1.owner.activeInHierarchy && pair.Item2.owner.activeInHierarchy)
                    Send(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        private static void Send((Collider2D, Collider2D) pair, string message)
        {
            foreach (MonoBehaviour m in pair.Item1.owner.components.OfType<MonoBehaviour>().ToList())
                if (Runs(m)) Call(m, message, pair.Item2);
            foreach (MonoBehaviour m in pair.Item2.owner.components.OfType<MonoBehaviour>().ToList())
                if (Runs(m)) Call(m, message, pair.Item1);
        }

        /// <summary>
        /// Only the view of Camera.main is tested, and OnBecameVisible is never sent, while Unity
        /// sends both messages by what any camera renders.
        /// </summary>
        private static void Visibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Bounds view = cam.View();
            foreach (Renderer r in Components<Renderer>())
            {
                bool seen = r.enabled && r.bounds.Intersects(view);
                if (seen) visible.Add(r);
                else if (visible.Remove(r))
                    foreach (MonoBehaviour m in r.owner.components.OfType<MonoBehaviour>().ToList())
                        if (Runs(m)) Call(m, "OnBecameInvisible");
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform_().children) MarkDestroyed(child.owner);
        }

        /// <summary>
        /// Destroyed objects go without any OnDisable or OnDestroy call, which Unity makes on each
        /// destroyed script. A destroyed component also stays in its object's component list, only
        /// marked destroyed.
        /// </summary>
        private static void EndOfFrame()
        {
            foreach (Object o in destroyQueue.ToList())
            {
                if (o.destroyed) continue;
                GameObject go = o as GameObject;
                if (go == null) { o.destroyed = true; continue; }
                go.transform_().parentTransform?.children.Remove(go.transform_());
                MarkDestroyed(go);
            }
            destroyQueue.Clear();
            objects.RemoveAll(g => g.destroyed);
            visible.RemoveWhere(r => r.destroyed);
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);

            if (pendingScene < 0) return;
            foreach (GameObject g in objects) MarkDestroyed(g);
            objects.Clear();
            touching.Clear();
            visible.Clear();
            activeScene = pendingScene;
            pendingScene = -1;
            loading = true;
            try
            {
                buildList[activeScene].Value();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in SceneObjects.Where(g => g.transform_().parent == null))
                if (g.activeInHierarchy) Activate(g);
        }
    }
}
