// Engine stand-in: the runtime that plays Unity's part (object lifetimes, the frame loop, Invoke and
// coroutines, scenes, Resources, Time, Input, Application, Debug). The example drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Anything a coroutine may wait on (WWW): the frame waits for its answer, so a run stays the same.</summary>
    internal interface IWaitable { bool IsDone { get; } }

    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static object pendingScene;
        static int building;

        internal static bool BuildingAsset;
        internal static double Now;

        /// <summary>Set by Application.Quit: the example ends its loop.</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>Exceptions thrown by the scripts, logged and counted as Unity's console would.</summary>
        public static int Errors { get; private set; }
        public static string ActiveScene { get; private set; } = "";
        public static int ActiveSceneIndex { get; private set; } = -1;

        /// <summary>A fresh engine: the old objects gone (equal to null), no assets made yet, time at zero, the same random seed.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
            }
            objects.Clear(); destroys.Clear(); scenes.Clear();
            Resources.Reset(); Input.Clear(); Physics.Reset();
            pendingScene = null; building = 0; BuildingAsset = false; Now = 0;
            Time.Reset(); Random.InitState(0);
            QuitRequested = false; Errors = 0; ActiveScene = ""; ActiveSceneIndex = -1;
        }

        // ---- scenes ----
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static void RequestScene(object nameOrIndex) => pendingScene = nameOrIndex;

        /// <summary>Destroys every root not kept across loads, builds the scene, then wakes what it holds.</summary>
        public static void LoadScene(object nameOrIndex)
        {
            pendingScene = null;
            int index = nameOrIndex is int i ? i : scenes.FindIndex(s => s.name == (string)nameOrIndex);
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
            destroys.RemoveAll(d => d.obj.destroyed);
            ActiveScene = index >= 0 && index < scenes.Count ? scenes[index].name : nameOrIndex as string ?? "";
            ActiveSceneIndex = index;
            Build(() => { if (index >= 0 && index < scenes.Count) scenes[index].build(); });
        }

        /// <summary>Runs a builder: AddComponent only attaches; Awake and OnEnable come after, on what is active.</summary>
        public static void Build(Action build)
        {
            var before = new HashSet<GameObject>(objects);
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0)
                foreach (GameObject g in objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToList())
                    if (g.activeSelf) Activate(g);
        }

        // ---- objects ----
        internal static void Register(GameObject g) { if (!g.isAsset) objects.Add(g); }
        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<T> FindObjectsOfType<T>() where T : Object =>
            LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed);

        static bool Live(GameObject g) => !g.isAsset && building == 0;

        internal static void Attached(Component c)
        {
            if (c is MonoBehaviour b && Live(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.activeSelfValue == value) return;
            bool was = g.activeInHierarchy;
            g.activeSelfValue = value;
            if (!Live(g)) return;
            if (!was && g.activeInHierarchy) Activate(g);
            else if (was && !g.activeInHierarchy) Deactivate(g);
        }

        internal static void ParentChanged(Transform t, bool wasActive)
        {
            GameObject g = t.gameObject;
            if (!Live(g)) return;
            if (!wasActive && g.activeInHierarchy) Activate(g);
            else if (wasActive && !g.activeInHierarchy) Deactivate(g);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            b.enabledValue = value;
            if (!(b is MonoBehaviour m) || !Live(b.gameObject) || !b.gameObject.activeInHierarchy) return;
            if (value) { if (!m.awoken) Wake(m); else Call(m, "OnEnable"); }
            else Disabled(m);
        }

        static void Activate(GameObject g)
        {
            foreach (Transform t in g.transform.Subtree(false).ToList())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!b.destroyed && t.gameObject.activeInHierarchy)
                    {
                        if (!b.awoken) Wake(b);
                        else if (b.enabledValue) Call(b, "OnEnable");
                    }
        }

        static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        static void Deactivate(GameObject g)
        {
            foreach (Transform t in g.transform.Subtree(false).ToList())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken && b.enabledValue) Disabled(b);
        }

        static void Disabled(MonoBehaviour b)
        {
            // This ends the behaviour's coroutines whether only the script was disabled or its
            // object was deactivated. In Unity, setting enabled to false leaves a script's
            // coroutines alive; only deactivating its object or destroying it stops them.
            foreach (Coroutine c in b.coroutines) c.done = true;
            b.coroutines.Clear();
            Call(b, "OnDisable");
        }

        internal static void DontDestroyOnLoad(Object obj)
        {
            GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keepOnLoad = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            destroys.Add((obj, Now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.isAsset) return;
                if (g.activeInHierarchy) Deactivate(g);
                foreach (Transform t in g.transform.Subtree().ToList())
                    foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (b.awoken) Call(b, "OnDestroy");
                g.transform.parentValue?.children.Remove(g.transform);
                foreach (Transform t in g.transform.Subtree().ToList())
                {
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b)
                {
                    if (b.awoken && b.enabledValue && b.gameObject.activeInHierarchy) Disabled(b);
                    if (b.awoken) Call(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- Instantiate: a deep copy of the hierarchy, inner references pointing into the copy ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool asset = BuildingAsset;
            BuildingAsset = false;
            GameObject copy;
            try { copy = CopyObjects(source, null, map); }
            finally { BuildingAsset = asset; }
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                    if (from is MonoBehaviour fb) ((MonoBehaviour)pair.Value).enabledValue = fb.enabledValue;
                }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.localPosition = position.Value;
            if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
            if (building == 0 && copy.activeSelf) Activate(copy);
            return (Object)map[original];
        }

        static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.activeSelfValue = source.activeSelfValue;
            map[source] = g;
            foreach (Component c in source.components)
            {
                if (c is Transform st)
                {
                    if (st is RectTransform) g.AddComponent<RectTransform>();
                    Transform t = g.transform;
                    t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
                    t.parentValue = parent;
                    parent?.children.Add(t);
                    map[st] = t;
                    continue;
                }
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObjectValue = g;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children) CopyObjects(child.gameObject, g.transform, map);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The fields Unity would serialize: a script's public or [SerializeField] fields; every field of an engine type.</summary>
        static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool engineType = t.Assembly == typeof(Object).Assembly;
                    if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
                }
            return fieldCache[type] = list.ToArray();
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out object m) ? m : o;
                case string _: return value;
                case Array a:
                    {
                        Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                        return n;
                    }
                case IList l when value.GetType().IsGenericType:
                    {
                        var n = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in l) n.Add(Remap(e, map));
                        return n;
                    }
            }
            Type type = value.GetType();
            if (type.IsValueType || !type.IsSerializable) return value;
            object copy = Activator.CreateInstance(type, true);
            CopyFields(value, copy, map);
            return copy;
        }

        // ---- calling the scripts ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message on a behaviour if its script has it; an exception is logged, as Unity does.</summary>
        public static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                if (name == "Start" && r is IEnumerator e) StartCoroutine(b, e);
                return r;
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException); return null; }
        }

        internal static void LogException(Exception ex)
        {
            Errors++;
            Console.Error.WriteLine(ex);
        }

        internal static void SendMessage(GameObject g, string method, object value)
        {
            // Here a message that no behaviour has is silently dropped. Unity's SendMessage, with
            // its default RequireReceiver option, logs an error in that case.
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (FindMethod(b.GetType(), method) != null) Call(b, method, value);
        }

        /// <summary>Sends a message to every active behaviour (OnApplicationPause and the like).</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) Call(b, method, args);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabledValue && !b.destroyed).ToList();

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.waitingFor = null;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { LogException(ex); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is Coroutine inner) { if (inner.done) continue; inner.continuation = c; }
                c.waitingFor = y ?? (object)Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Now + w.seconds;
                return;
            }
            c.owner.coroutines.Remove(c);
            // A coroutine waiting on this one carries on in the same frame, as in Unity.
            Coroutine k = c.continuation;
            if (c.stack.Count == 0 && k != null && !k.done && k.waitingFor == c && k.owner.isActiveAndEnabled) Step(k);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case WaitForSeconds _: return Now + 1e-6 >= c.resumeAt;
                case Coroutine inner: return inner.done;
                case IWaitable w: return w.IsDone;
                case int frame: return Time.frameCount > frame;
                default: return true;
            }
        }

        // ---- the frame ----
        public const float FrameSeconds = 0.02f;

        /// <summary>One frame, in Unity's order; input set for it is cleared after it.</summary>
        public static void Frame()
        {
            Time.Advance();
            Now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here. Unity runs
                // them zero or more times a frame, as many fixed steps as the elapsed time covers.
                foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
                Physics.Step();
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            RunInvokes();
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!c.done && b.isActiveAndEnabled && Ready(c)) Step(c);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            // This stub steps animators, and fires their clip events, after LateUpdate. Unity runs
            // its internal animation update before LateUpdate.
            Animator.StepAll();
            foreach (var d in destroys.Where(d => d.at <= Now + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.Clear();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        /// <summary>Invokes run on inactive objects and disabled behaviours too, as in Unity; only Destroy or CancelInvoke stops them.</summary>
        static void RunInvokes()
        {
            foreach (MonoBehaviour b in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList())
                foreach (var i in b.invokes.Where(i => i.at <= Now + 1e-6).ToList())
                {
                    if (!b.invokes.Remove(i) || b.destroyed) continue;
                    Call(b, i.method);
                }
        }

        /// <summary>Runs frames for that many seconds at the frame's length (0.02 s each).</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        /// <summary>
        /// This is the same as deltaTime in this stub; Unity's value is smoothed over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Reset() { deltaTime = 0; timeScale = 1; frameCount = 0; }
        internal static void Advance()
        {
            frameCount++;
            // Every frame lasts exactly 0.02 s of game time, scaled by timeScale; for example, at
            // a timeScale of 0.5 deltaTime is 0.01. Unity measures the real time the frame took.
            deltaTime = Engine.FrameSeconds * timeScale;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    /// <summary>The example sets a key or a mouse button down, and the mouse position, for exactly one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        public static void Press(KeyCode key) => down.Add(key);
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            down.Add(KeyCode.Mouse0);
        }
        internal static void Clear() => down.Clear();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
    }

    public static class Application
    {
        public static void Quit() { Engine.Broadcast("OnApplicationQuit"); Engine.QuitRequested = true; }
        /// <summary>
        /// This stub only prints the URL; Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        /// <summary>From the GAME_DATA_PATH setting, or the folder "savedata" under the working folder.</summary>
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("GAME_DATA_PATH") is string p && p != "" ? p : System.IO.Path.GetFullPath("savedata");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception ex) => Engine.LogException(ex);
    }


    public class AsyncOperation : YieldInstruction { }

    /// <summary>A registry the example fills: each path's asset is made once, on its first load, and is the same asset after.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Func<Object>> makers = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> made = new Dictionary<string, Object>();

        public static void Register(string path, Func<Object> make) => makers[path] = make;
        internal static void Reset() { makers.Clear(); made.Clear(); }

        public static Object Load(string path)
        {
            if (made.TryGetValue(path, out Object o)) return o;
            if (!makers.TryGetValue(path, out Func<Object> make)) return null;
            bool was = Engine.BuildingAsset;
            Engine.BuildingAsset = true;
            try { o = make(); }
            finally { Engine.BuildingAsset = was; }
            if (o != null && o.name == "") o.name = path.Substring(path.LastIndexOf('/') + 1);
            return made[path] = o;
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>
        /// Nothing is unloaded here, and made assets stay cached until Reset. Unity frees assets
        /// that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// The name is read at each access, so a Scene value kept across a load reports the new
        /// scene. Unity's Scene keeps referring to the scene it was taken from.
        /// </summary>
        public string name => Engine.ActiveScene;
        public int buildIndex => Engine.ActiveSceneIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene();
    }
}
