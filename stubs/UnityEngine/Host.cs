// Stand-in for the engine's (UnityEngine) player loop, scene loading and asset registry. Host is the
// small API through which example/ and tests/ play the engine's part; the rest is internal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// The example host lists the scene's objects for its `tap` and `show` commands.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Pending
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public readonly float time;

            public Pending(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public float wake;
            public int frame;
        }

        const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Component> behaviours = new List<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<Component> deferred;
        internal static AsyncOperation loading;

        /// <summary>Empties the scene, the prefabs and scenes, the saved prefs and the clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList())
                DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            destroyQueue.Clear();
            prefabs.Clear();
            scenes.Clear();
            Physics.contacts.Clear();
            Input.Clear();
            Application.Clear();
            loading = null;
            deferred = null;
            PlayerPrefs.DeleteAll();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            AudioListener.volume = 1f;
        }

        /// <summary>Makes the object the asset that Resources.Load(path) returns. It leaves the scene,
        /// is never found or run, and is active as prefabs are; build it under an inactive root so that
        /// its components do not wake.</summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            MakeAsset(prefab);
            prefab.active = true;
            prefabs[path] = prefab;
        }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        /// <summary>Destroys every root object not kept by DontDestroyOnLoad, then builds the scene;
        /// its objects wake in creation order once all of them exist.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                DestroyNow(go);
            deferred = new List<Component>();
            try
            {
                scenes[index]();
            }
            finally
            {
                List<Component> waiting = deferred;
                deferred = null;
                Awaken(waiting);
            }
        }

        /// <summary>One frame: Start and Update, physics, LateUpdate, Invokes, coroutines, destruction.</summary>
        public static void Step(float dt = 1f / 60f)
        {
            ProcessDestroys();
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.Advance();
            AdvanceLoad();
            behaviours.RemoveAll(b => b.destroyed);
            Component[] frame = behaviours.ToArray();
            foreach (Component b in frame.Where(Runs).Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Component b in frame.Where(b => b.started && Runs(b)))
                Call(b, "Update");
            // Physics runs after Update here; in the engine, physics and FixedUpdate come before
            // Update, once or more per frame by the fixed timestep.
            Physics.Simulate(Time.deltaTime);
            foreach (Component b in frame.Where(b => b.started && Runs(b)))
                Call(b, "LateUpdate");
            foreach (Pending p in invokes.Where(p => p.time <= Time.time + Epsilon).OrderBy(p => p.time).ToList())
            {
                invokes.Remove(p);
                if (p.target.destroyed)
                    continue;
                if (Method(p.target.GetType(), p.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + p.target.GetType().Name + "." + p.method + " couldn't be called.");
                else
                    Call(p.target, p.method);
            }
            // Coroutines resume here after LateUpdate, while the engine resumes those waiting on
            // null or WaitForSeconds between Update and LateUpdate.
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (Ready(r) && !Advance(r))
                    routines.Remove(r);
            }
            ProcessDestroys();
        }

        public static void Run(float seconds)
        {
            // Frames are always 1/60 s here, where the engine's vary; 0.5 seconds rounds to 30
            // steps and 0.005 to none.
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
                Step();
        }

        /// <summary>The key counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.Press(key); }

        static bool Runs(Component b)
        {
            return !b.destroyed && b.awoken && ((Behaviour)b).enabled && b.gameObject.activeInHierarchy;
        }

        static void AdvanceLoad()
        {
            if (loading == null)
                return;
            // A load takes four frames whatever the scene: progress goes to 0.3, 0.6 and 0.9, then
            // the next frame builds the scene and sets isDone; the engine's time depends on the
            // scene.
            if (loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            AsyncOperation op = loading;
            loading = null;
            LoadScene(op.scene);
            op.progress = 1f;
            op.isDone = true;
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Hierarchy(child.gameObject))
                    yield return g;
        }

        static void MakeAsset(GameObject prefab)
        {
            foreach (GameObject g in Hierarchy(prefab))
            {
                g.asset = true;
                objects.Remove(g);
            }
        }

        internal static Object Load(string path)
        {
            if (!prefabs.TryGetValue(path, out Object asset))
            {
                GameObject blank = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                RegisterPrefab(path, blank);
                asset = blank;
            }
            return asset;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour)
                behaviours.Add(c);
            Awaken(new List<Component> { c });
        }

        internal static void AwakenTree(GameObject go) { Awaken(Hierarchy(go).SelectMany(g => g.components).ToList()); }

        internal static void Awaken(List<Component> list)
        {
            foreach (Component c in list.Where(c => !c.awoken && !c.destroyed && !c.gameObject.asset && c.gameObject.activeInHierarchy))
            {
                if (deferred != null)
                {
                    if (!deferred.Contains(c))
                        deferred.Add(c);
                    continue;
                }
                c.awoken = true;
                Call(c, "Awake");
            }
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                methods[(type, name, parameters)] = found;
            }
            return found;
        }

        // Calls the method if the component has it; as in the engine, an exception is logged and the
        // frame goes on.
        internal static bool Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null)
                return false;
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                // Only the exception's type, message and first stack line are logged, where the
                // engine logs the full stack trace.
                string at = (inner.StackTrace ?? "").Split('\n')[0].Trim();
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + at);
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object[] args, bool requireReceiver)
        {
            if (!go.activeInHierarchy)
                return;
            bool received = false;
            foreach (Component c in go.components.ToList())
                received |= Call(c, name, args);
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r))
                routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message);
                return false;
            }
            r.wait = r.body.Current;
            r.frame = Time.frameCount;
            if (r.wait is WaitForSeconds w)
                r.wake = Time.time + w.seconds;
            return true;
        }

        static bool Ready(Routine r)
        {
            if (r.wait is WaitForSeconds)
                return Time.time + Epsilon >= r.wake;
            if (r.wait is AsyncOperation op)
                return op.isDone;
            return Time.frameCount > r.frame;
        }

        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            List<Component> added = Hierarchy(copy).SelectMany(g => g.components).ToList();
            foreach (Component c in added.Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            Awaken(added);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.parent = parent;
            if (parent != null)
                parent.children.Add(go.transform);
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)c.ShallowCopy();
                copy.awoken = copy.started = false;
                go.Attach(copy);
                if (copy is MonoBehaviour)
                    behaviours.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // References into the cloned hierarchy point at the clones; arrays and [Serializable] classes
        // are copied; each clone gets its own material.
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null)
                return null;
            if (map.TryGetValue(value, out object mapped))
                return mapped;
            // Any Material field gets its own copy here; the engine's clone shares material assets
            // and gives a renderer its own one only when renderer.material is read.
            if (value is Material material)
                return material.ShallowCopy();
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            Type t = value.GetType();
            // Values of types in System namespaces, a List or Dictionary among them, are returned
            // as they are, where the engine gives a clone its own copy of a serialized List.
            if (t.IsClass && !(value is Object) && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, Remap(f.GetValue(copy), map));
                return copy;
            }
            return value;
        }

        // As in the engine, the object goes at the end of the frame.
        internal static void Destroy(Object obj) { destroyQueue.Add(obj); }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> batch = destroyQueue.ToList();
                destroyQueue.Clear();
                batch.ForEach(DestroyNow);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is Component c)
            {
                if (c.awoken)
                    Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            List<GameObject> all = Hierarchy(go).ToList();
            foreach (Component part in all.SelectMany(g => g.components).Where(p => p.awoken).ToList())
                Call(part, "OnDestroy");
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                g.components.ForEach(p => p.destroyed = true);
                objects.Remove(g);
            }
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
        }
    }
}
