// Stand-in of the Unity engine (UnityEngine) for running the game headless: not Unity's code.
// The frame loop and scene loading (Host, for the host program and tests), time, input, log, prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Host
{
    public const float Step = 1f / 60f;
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Component> components = new List<Component>();
    static readonly List<Coroutine> routines = new List<Coroutine>();
    static readonly List<Invocation> invokes = new List<Invocation>();
    static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    internal static bool building;
    static bool inFrame, loading;
    static int? pending;
    static int frame;
    internal static double time;
    internal static float deltaTime = Step, timeScale = 1;
    internal static Vector3 mouse;
    internal static bool down, up, held;
    static Vector2 hostMouse;
    static bool hostPressed;
    internal static Scene scene = new Scene { name = "", buildIndex = -1 };

    class Invocation { public MonoBehaviour owner; public string name; public MethodInfo method; public double due; public float rate; public bool done; }

    public static void AddScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
    public static void LoadScene(int buildIndex) => RequestLoad(buildIndex);
    // A prefab: kept out of the scene (inactive); Instantiate makes active copies of it.
    public static void MakePrefab(GameObject go) { go.SetActive(false); go.prefab = true; }
    public static void SetMouse(Vector2 screenPosition, bool pressed) { hostMouse = screenPosition; hostPressed = pressed; }

    public static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
    }

    // ui runs in the frame before the updates, as the event system's clicks do.
    public static void Frame(Action ui = null)
    {
        if (inFrame) throw new InvalidOperationException("Host.Frame called inside a frame");
        inFrame = true;
        try
        {
            frame++;
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            routines.RemoveAll(r => r.done);
            invokes.RemoveAll(i => i.done);
            down = hostPressed && !held;
            up = !hostPressed && held;
            held = hostPressed;
            mouse = hostMouse;
            deltaTime = Step * timeScale;
            time += deltaTime;
            foreach (var c in components.ToArray())
                if (!c.started && c.awoken && Live(c)) { c.started = true; Send(c, "Start"); }
            ui?.Invoke();
            foreach (var c in components.ToArray())
                if (c.started && Live(c)) Send(c, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.done || r.frame >= frame || time < r.at - 1e-6) continue;
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy) r.done = true;
                else Resume(r);
            }
            foreach (var i in invokes.ToArray())
            {
                if (i.done || i.owner.destroyed || time < i.due - 1e-6) continue;
                if (i.rate < 0) i.done = true; else i.due += i.rate;
                Call(i.owner, i.method, null);
            }
        }
        finally { inFrame = false; }
        if (pending != null) { int p = pending.Value; pending = null; Load(p); }
    }

    // Ends the run: every object (kept ones too) gets OnDisable and is destroyed; state back to a new start.
    public static void Clear()
    {
        Destroy(objects.FindAll(o => !o.destroyed && o.transform.parentT is null), true);
        objects.Clear(); components.Clear(); routines.Clear(); invokes.Clear();
        pending = null;
        building = inFrame = loading = false;
        frame = 0; time = 0; deltaTime = Step; timeScale = 1;
        hostMouse = default; mouse = default;
        hostPressed = held = down = up = false;
        PlayerPrefs.DeleteAll();
        Random.Reset();
        EventSystem.cur = null;
        scene = new Scene { name = "", buildIndex = -1 };
    }

    static bool Live(Component c) => !c.destroyed && c.On && c.go.activeInHierarchy;

    internal static GameObject Root(GameObject g)
    {
        while (!(g.transform.parentT is null)) g = g.transform.parentT.go;
        return g;
    }

    // Scene loading: deferred to the end of the frame when asked for during one.
    internal static void RequestLoad(int index)
    {
        if (inFrame || loading) pending = index; else Load(index);
    }

    internal static void RequestLoad(string name)
    {
        foreach (var s in scenes) if (s.Value.name == name) { RequestLoad(s.Key); return; }
        Debug.LogError("Scene '" + name + "' couldn't be loaded: not in the build");
    }

    static void Load(int index)
    {
        if (!scenes.TryGetValue(index, out var s)) { Debug.LogError("Scene " + index + " couldn't be loaded: not in the build"); return; }
        loading = true;
        try
        {
            Destroy(objects.FindAll(o => !o.destroyed && o.transform.parentT is null && !o.kept), true);
            scene = new Scene { name = s.name, buildIndex = index };
            int mark = components.Count;
            building = true;
            try { s.build(); } finally { building = false; }
            Activate(components.GetRange(mark, components.Count - mark));
            foreach (var c in components.GetRange(0, mark))
                if (!c.destroyed && c.awoken && c.go.activeInHierarchy && Root(c.go).kept) Send(c, "OnLevelWasLoaded", index);
        }
        finally { loading = false; }
        if (pending != null) { int p = pending.Value; pending = null; Load(p); }
    }

    // Lifecycle.
    internal static void Activate(List<Component> list)
    {
        foreach (var c in list)
            if (!c.destroyed && !c.awoken && c.go.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
        foreach (var c in list)
            if (!c.destroyed && c.awoken && !c.enabledCalled && c.On && c.go.activeInHierarchy) { c.enabledCalled = true; Send(c, "OnEnable"); }
    }

    internal static void Changed(GameObject g, bool was)
    {
        bool now = g.activeInHierarchy;
        if (was == now) return;
        var list = g.Tree();
        if (now) { if (!building) Activate(list); return; }
        foreach (var c in list)
        {
            StopRoutines(c);
            if (c.enabledCalled) { c.enabledCalled = false; Send(c, "OnDisable"); }
        }
    }

    internal static void Destroy(List<GameObject> roots, bool messages)
    {
        var all = new List<Component>();
        foreach (var r in roots) r.Tree(all);
        if (messages)
            foreach (var c in all) if (c.enabledCalled) { c.enabledCalled = false; Send(c, "OnDisable"); }
        foreach (var r in roots) { r.transform.parentT?.children.Remove(r.transform); r.transform.parentT = null; }
        foreach (var c in all) { c.go.destroyed = true; Forget(c); }
    }

    internal static void Forget(Component c)
    {
        c.destroyed = true;
        StopRoutines(c);
        CancelInvokes(c, null);
    }

    // Messages by name, private and inherited ones too; OnLevelWasLoaded may take the level index.
    internal static MethodInfo Find(Type type, string name)
    {
        if (methods.TryGetValue((type, name), out var m)) return m;
        for (var t = type; m == null && t != typeof(Component) && t != null; t = t.BaseType)
            foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var ps = x.GetParameters();
                if (x.Name == name && (ps.Length == 0 || name == "OnLevelWasLoaded" && ps.Length == 1 && ps[0].ParameterType == typeof(int))) { m = x; break; }
            }
        return methods[(type, name)] = m;
    }

    internal static void Send(Component c, string name, int arg = 0)
    {
        var m = Find(c.GetType(), name);
        if (m != null) Call(c, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
    }

    // As in the engine, an exception in a script is logged and the frame goes on.
    static void Call(object target, MethodInfo m, object[] args)
    {
        try { m.Invoke(target, args); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
    }

    // Coroutines and invokes.
    internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
    {
        var r = new Coroutine { owner = owner, routine = routine };
        routines.Add(r);
        Resume(r);
        return r;
    }

    static void Resume(Coroutine r)
    {
        bool more;
        try { more = r.routine.MoveNext(); }
        catch (Exception e) { Debug.LogError(e); more = false; }
        if (!more) { r.done = true; return; }
        r.frame = frame;
        // Any yielded value other than WaitForSeconds, a yielded Coroutine included, resumes on
        // the next frame. Unity waits for a nested coroutine to finish first.
        r.at = r.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
    }

    internal static void StopRoutines(Component owner)
    {
        foreach (var r in routines) if (ReferenceEquals(r.owner, owner)) r.done = true;
    }

    internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
    {
        var m = Find(owner.GetType(), name);
        if (m == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called."); return; }
        invokes.Add(new Invocation { owner = owner, name = name, method = m, due = time + delay, rate = rate });
    }

    internal static void CancelInvokes(Component owner, string name)
    {
        foreach (var i in invokes) if (ReferenceEquals(i.owner, owner) && (name == null || i.name == name)) i.done = true;
    }
}

public static class Time
{
    /// <summary>
    /// deltaTime is the fixed step of 1/60 s times timeScale, so 0.5 gives 1/120 s. Unity measures
    /// the real frame time.
    /// </summary>
    public static float deltaTime => Host.deltaTime;
    public static float time => (float)Host.time;
    public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
}

public static class Input
{
    public static Vector3 mousePosition => Host.mouse;
    /// <summary>
    /// Only button 0 ever reports a press or release here, so buttons 1 and 2 always give false,
    /// unlike Unity.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && Host.down;
    public static bool GetMouseButtonUp(int button) => button == 0 && Host.up;
}

public static class Screen
{
    /// <summary>
    /// The screen size is fixed at 720 x 1280 here, while Unity reports the actual display or
    /// window size.
    /// </summary>
    public static int width => 720;
    public static int height => 1280;
}

public static class Debug
{
    public static void Log(object message) => Write(message);
    public static void LogError(object message) => Write(message);
    static void Write(object m) => Console.Error.WriteLine(m is null ? "Null" : Convert.ToString(m, CultureInfo.InvariantCulture));
}

public static class PlayerPrefs
{
    /// <summary>
    /// Prefs live only in memory, hold ints only and are emptied by Host.Clear. Unity stores them
    /// on disk across runs.
    /// </summary>
    static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? v : defaultValue;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static void DeleteAll() => prefs.Clear();
}

public static class Application
{
    public static void LoadLevel(int index) => Host.RequestLoad(index);
    public static string loadedLevelName => Host.scene.name;
    /// <summary>
    /// Only logs the address, while Unity opens it in the browser.
    /// </summary>
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}
