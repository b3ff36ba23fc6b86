// Stand-in for the engine's player loop: the host's API that builds scenes, steps frames and feeds input (tests and the start use it, src/ does not).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<string> buildOrder = new List<string>();
        internal static string sceneName = "", pendingScene;
        internal static AsyncOperation pendingOp;
        internal static int defer;
        internal static bool inFrame;

        internal sealed class Invocation { public MonoBehaviour mb; public string name; public double at; public float rate; public bool repeat, dead; }

        /// <summary>Raised once per frame after Update, coroutines and LateUpdate (tweens hook here).</summary>
        public static event Action Frame;
        /// <summary>Exceptions thrown by scripts (also logged to stderr); tests assert it stays empty.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        public static int Vibrations;
        /// <summary>What EventSystem.IsPointerOverGameObject answers.</summary>
        public static bool PointerOverUI;
        /// <summary>Silences Debug.Log, LogWarning and print.</summary>
        public static bool Quiet;
        public static SystemLanguage Language = SystemLanguage.English;
        public static int ScreenWidth = 1080, ScreenHeight = 1920;
        /// <summary>Application.persistentDataPath: GAME_DATA_DIR, else ./gamedata.</summary>
        public static string DataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "gamedata");

        // ---- setup ----

        public static void Reset(string dataPath = null)
        {
            if (dataPath != null) DataPath = dataPath;
            foreach (var g in objects.ToArray()) if (g.transform._parent == null) DestroyNow(g);
            DG.Tweening.DOTween.Clear();
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); builders.Clear(); buildOrder.Clear();
            sceneName = ""; pendingScene = null; pendingOp = null; defer = 0; inFrame = false;
            Time.t = Time.ut = 0; Time.frameCount = 0; Time.timeScale = 1;
            Input.Clear();
            Errors.Clear(); OpenedUrls.Clear(); QuitRequested = false; Vibrations = 0; PointerOverUI = false;
            Language = SystemLanguage.English; ScreenWidth = 1080; ScreenHeight = 1920;
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;
        public static void SetBuildOrder(params string[] names) { buildOrder.Clear(); buildOrder.AddRange(names); }

        /// <summary>Loads a scene now (outside a frame): the old scene's objects go, the builder runs, Awake/OnEnable follow.</summary>
        public static void LoadScene(string name) => LoadNow(name);

        /// <summary>Runs code that creates objects; their Awake/OnEnable run after it returns, in creation order.</summary>
        public static void Build(Action build)
        {
            defer++;
            try { build(); }
            finally { defer--; }
            if (defer == 0) foreach (var g in objects.ToArray()) SyncObject(g);
        }

        /// <summary>Creates a prefab asset: not in the scene, no messages, kept over loads; Instantiate copies it.</summary>
        public static GameObject Prefab(string name, Action<GameObject> fill = null)
        {
            GameObject g = null;
            Build(() => { g = new GameObject(name); fill?.Invoke(g); g.asset = true; });
            return g;
        }
        public static void MakePrefab(GameObject go) { go.asset = true; SyncTree(go); }

        // ---- running ----

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) OneFrame(); }
        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / Time.Step - 1e-4));
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            double end = Time.ut + maxSeconds - 1e-6;
            while (!cond())
            {
                if (Time.ut >= end) return false;
                OneFrame();
            }
            return true;
        }

        static void OneFrame()
        {
            inFrame = true;
            if (pendingScene != null) { var p = pendingScene; pendingScene = null; LoadNow(p); }
            Time.frameCount++;
            Time.ut += Time.Step;
            Time.t += Time.Step * Time.timeScale;
            foreach (var c in Live()) if (c.running && !c.started) { c.started = true; Send(c, "Start"); }
            // FixedUpdate and the Rigidbody2D step run exactly once per frame here, with that
            // frame's deltaTime, and are skipped while timeScale is 0. Unity instead runs them
            // zero or more times per frame on its own fixed timestep.
            if (Time.timeScale > 0)
            {
                Pass("FixedUpdate");
                foreach (var c in Live()) if (c is Rigidbody2D rb) rb.Simulate(Time.deltaTime);
            }
            Pass("Update");
            foreach (var r in routines.ToArray()) if (r.Ready()) r.Advance();
            routines.RemoveAll(r => r.done);
            foreach (var i in invokes.ToArray())
            {
                if (i.dead || Time.t < i.at - 1e-6) continue;
                if (i.mb.destroyed) { i.dead = true; continue; }
                if (i.repeat) i.at += i.rate; else i.dead = true;
                if (!Send(i.mb, i.name)) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.dead);
            Pass("LateUpdate");
            try { DG.Tweening.DOTween.ManualUpdate(Time.deltaTime, Time.unscaledDeltaTime); Frame?.Invoke(); } catch (Exception e) { Report(e); }
            foreach (var d in doomed.ToArray())
                if (d.at <= Time.t + 1e-6) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
            Input.EndFrame();
            inFrame = false;
        }

        static List<Component> Live()
        {
            var list = new List<Component>();
            foreach (var g in objects.ToArray()) if (g.activeInHierarchy) list.AddRange(g.comps);
            return list;
        }

        static void Pass(string message)
        {
            foreach (var c in Live()) if (c.running && c.started && !c.destroyed) Send(c, message);
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), (MethodInfo m, int n)> methods = new Dictionary<(Type, string), (MethodInfo, int)>();

        // Calls a message by name, private and inherited ones too; false if the script has no such method.
        internal static bool Send(Component target, string name, object arg = null)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var found))
            {
                MethodInfo mi = null;
                for (var k = type; k != null && mi == null; k = k.BaseType)
                    mi = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = found = (mi, mi?.GetParameters().Length ?? 0);
            }
            var m = found.m;
            if (m == null) return false;
            try
            {
                var result = m.Invoke(target, found.n == 0 ? null : new[] { arg });
                if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        // Brings a component's Awake / OnEnable / OnDisable in line with its object's state.
        internal static void Sync(Component c)
        {
            if (defer > 0 || c.destroyed || c is Transform) return;
            if (c.go.activeInHierarchy && !c.awoken) { c.awoken = true; Send(c, "Awake"); }
            bool want = !c.destroyed && c.go.activeInHierarchy && c.IsOn;
            if (want && !c.running) { c.running = true; Send(c, "OnEnable"); }
            else if (!want && c.running) { c.running = false; Send(c, "OnDisable"); }
            if (!c.go.activeInHierarchy && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        static void SyncObject(GameObject g) { foreach (var c in g.comps.ToArray()) Sync(c); }

        internal static void SyncTree(GameObject g)
        {
            if (defer > 0) return;
            foreach (var x in Tree(g)) SyncObject(x);
        }

        static List<GameObject> Tree(GameObject g)
        {
            var list = new List<GameObject> { g };
            for (int i = 0; i < list.Count; i++) list.AddRange(list[i].transform.children.Select(t => t.go));
            return list;
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            var tree = o is GameObject g ? Tree(g) : null;
            var comps = tree != null ? tree.SelectMany(x => x.comps).ToList() : o is Component oc ? new List<Component> { oc } : new List<Component>();
            foreach (var c in comps) if (c.running) { c.running = false; Send(c, "OnDisable"); }
            foreach (var c in comps) if (c.awoken && !(c is Transform)) Send(c, "OnDestroy");
            foreach (var c in comps) { c.destroyed = true; if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.CancelInvoke(); } }
            o.destroyed = true;
            if (o is Component cc) cc.go.comps.Remove(cc);
            if (tree == null) return;
            foreach (var x in tree) { x.destroyed = true; objects.Remove(x); }
            tree[0].transform._parent?.children.Remove(tree[0].transform);
        }

        // ---- scenes ----

        internal static void RequestLoad(string name, AsyncOperation op = null)
        {
            // As in the engine, the load happens at the end of the frame (a request made outside a
            // frame, e.g. from Host.Click, at the start of the next one).
            pendingScene = name;
            pendingOp = op;
        }

        static void LoadNow(string name)
        {
            if (!builders.ContainsKey(name) && !buildOrder.Contains(name))
            {
                // Unity only logs this error. Here it goes into Errors, like an exception thrown
                // by a script, so a test that expects Errors to stay empty fails on it.
                Report(new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."));
                return;
            }
            foreach (var g in objects.ToArray()) if (g.transform._parent == null && !g.keep && !g.asset) DestroyNow(g);
            sceneName = name;
            if (pendingOp != null) { pendingOp.isDone = true; pendingOp = null; }
            if (builders.TryGetValue(name, out var b))
            {
                try { Build(b); }
                catch (Exception e) { Report(e); }
            }
        }
    }
}
