// Stand-in for the Unity engine (UnityEngine): the scene and frame loop (lifecycle messages, Invoke timers, trigger
// overlaps), Time, Input, Application and Debug, with Unity's documented meanings, written from the game's calls;
// not Unity's code. `Engine` is not Unity API: it is the entry point through which the host and tests drive frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Timer
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public string name;
            public double due;
            public float repeat;
            public long order;
            public bool cancelled;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Func<bool>> tickers = new List<Func<bool>>();
        static HashSet<(SphereCollider, SphereCollider)> overlaps = new HashSet<(SphereCollider, SphereCollider)>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methodCache = new Dictionary<(Type, string, Type), MethodInfo>();
        static long timerCount;
        static bool loading; // before any NewScene the (empty) scene counts as started
        static bool focused = true;
        static double time;

        // ---- entry points for the host and tests ----

        public static IEnumerable<GameObject> AllObjects => objects.ToArray();

        public static void NewScene()
        {
            objects.Clear();
            behaviours.Clear();
            foreach (var t in timers) t.cancelled = true;
            timers.Clear();
            tickers.Clear();
            overlaps = new HashSet<(SphereCollider, SphereCollider)>();
            time = 0;
            Time.time = Time.deltaTime = Time.smoothDeltaTime = 0f;
            Application.targetFrameRate = -1;
            Input.Reset();
            focused = true;
            loading = true;
        }

        // Awake for every script on an active object (creation order), all before any Start.
        public static void StartScene()
        {
            loading = false;
            foreach (var b in behaviours.ToArray())
                if (b.gameObject.activeInHierarchy) Awake(b);
        }

        public static void RunFrame(float seconds)
        {
            if (loading) StartScene();
            time += seconds;
            Time.time = (float)time;
            Time.deltaTime = Time.smoothDeltaTime = seconds;

            var snapshot = behaviours.ToArray();
            foreach (var b in snapshot) if (Runs(b)) EnsureStarted(b);
            foreach (var b in snapshot) if (Runs(b)) { EnsureStarted(b); Call(b, "FixedUpdate"); }
            foreach (var b in snapshot) if (Runs(b)) { EnsureStarted(b); Call(b, "Update"); }
            RunTimers();
            RunTickers();
            RunTriggers();
            Input.EndFrame();
        }

        public static void AddTicker(Func<bool> tick) => tickers.Add(tick);

        public static void SetMouseButton(bool pressed) => Input.SetMouse(pressed);

        // OnApplicationFocus goes to the scripts of active objects when focus changes.
        public static void SetFocus(bool hasFocus)
        {
            if (hasFocus == focused) return;
            focused = hasFocus;
            foreach (var b in behaviours.ToArray())
                if (b.awoken && b.gameObject.activeInHierarchy)
                    Call(b, "OnApplicationFocus", typeof(bool), hasFocus);
        }

        // ---- lifecycle ----

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void ComponentAdded(MonoBehaviour b)
        {
            behaviours.Add(b);
            if (!loading && b.gameObject.activeInHierarchy) Awake(b);
        }

        // The object (and its active children) just became active in the hierarchy.
        internal static void BecameActive(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && go.activeInHierarchy) Awake(b);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                var child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf) BecameActive(child);
            }
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static bool Runs(MonoBehaviour b) => b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void EnsureStarted(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start");
        }

        // Finds a method by name (public or private, in the class or a base class) taking no parameter or one of the
        // given type; cached per type.
        static MethodInfo Find(Type type, string name, Type parameter)
        {
            var key = (type, name, parameter);
            if (methodCache.TryGetValue(key, out var found)) return found;
            var wanted = parameter == null ? Type.EmptyTypes : new[] { parameter };
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, flags, null, wanted, null);
            methodCache[key] = found;
            return found;
        }

        // Exceptions thrown by game code propagate unwrapped.
        static void Call(MonoBehaviour b, MethodInfo m, object[] args) =>
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);

        static void Call(MonoBehaviour b, string name, Type parameter = null, object argument = null)
        {
            var m = Find(b.GetType(), name, parameter);
            if (m != null) Call(b, m, parameter == null ? null : new[] { argument });
        }

        internal static bool CallIfPresent(MonoBehaviour b, string name)
        {
            var m = Find(b.GetType(), name, null);
            if (m != null) Call(b, m, null);
            return m != null;
        }

        // ---- Invoke timers (on Time.time; they fire while the object is inactive too) ----

        internal static void AddTimer(MonoBehaviour b, string name, float delay, float repeat)
        {
            var m = Find(b.GetType(), name, null);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            timers.Add(new Timer { target = b, method = m, name = name, due = time + Math.Max(0f, delay), repeat = repeat, order = timerCount++ });
        }

        internal static void CancelTimers(MonoBehaviour b, string name)
        {
            foreach (var t in timers)
                if (t.target == b && (name == null || t.name == name)) t.cancelled = true;
            timers.RemoveAll(t => t.cancelled);
        }

        internal static bool HasTimer(MonoBehaviour b, string name) =>
            timers.Any(t => t.target == b && !t.cancelled && (name == null || t.name == name));

        // Each due timer fires at most once per frame; timers made during the pass wait for the next frame.
        static void RunTimers()
        {
            var due = timers.Where(t => t.due <= time).OrderBy(t => t.due).ThenBy(t => t.order).ToList();
            foreach (var t in due)
            {
                if (t.cancelled) continue;
                if (t.repeat > 0) t.due += t.repeat;
                else { t.cancelled = true; timers.Remove(t); }
                Call(t.target, t.method, null);
            }
        }

        static void RunTickers()
        {
            foreach (var tick in tickers.ToArray())
                if (!tick()) tickers.Remove(tick);
        }

        // ---- trigger overlaps between SphereColliders ----

        static void RunTriggers()
        {
            var colliders = new List<SphereCollider>();
            foreach (var go in objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is SphereCollider s && s.enabled) colliders.Add(s);

            var now = new HashSet<(SphereCollider, SphereCollider)>();
            var entered = new List<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    float ra = WorldRadius(a), rb = WorldRadius(b);
                    if (ra <= 0 || rb <= 0 || Vector3.Distance(a.transform.position, b.transform.position) >= ra + rb) continue;
                    now.Add((a, b));
                    if (!overlaps.Contains((a, b)) && !overlaps.Contains((b, a))) entered.Add((a, b));
                }
            overlaps = now;

            foreach (var (a, b) in entered)
            {
                // A handler of an earlier pair may have switched one of these off: drop the pair then.
                if (!Live(a) || !Live(b)) { overlaps.Remove((a, b)); continue; }
                SendTrigger(a, b);
                SendTrigger(b, a);
            }
        }

        static bool Live(Collider c) => c.enabled && c.gameObject.activeInHierarchy;

        static float WorldRadius(SphereCollider s)
        {
            Vector3 k = s.transform.lossyScale;
            return s.radius * Math.Max(Math.Abs(k.x), Math.Max(Math.Abs(k.y), Math.Abs(k.z)));
        }

        // OnTriggerEnter(other) to the scripts of the collider's object, and of its rigidbody's object if different.
        static void SendTrigger(Collider self, Collider other)
        {
            var targets = new List<GameObject> { self.gameObject };
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (var go in targets)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb) Call(mb, "OnTriggerEnter", typeof(Collider), other);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool isEditor => false;

        // Writes the address; the game has then lost focus until the host gives it back.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            Engine.SetFocus(false);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    // Mouse button 0 as the host presses it; no touches and no pressed virtual buttons.
    public static class Input
    {
        static bool held, down, up;

        public static bool multiTouchEnabled => false;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds: there are no touches.");

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;

        internal static void SetMouse(bool pressed)
        {
            if (pressed == held) return;
            held = pressed;
            if (pressed) down = true; else up = true;
        }

        internal static void EndFrame() { down = false; up = false; }
        internal static void Reset() { held = down = up = false; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.WriteLine(Text(message));
        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
        static string Text(object message) => message?.ToString() ?? "Null";
    }
}
