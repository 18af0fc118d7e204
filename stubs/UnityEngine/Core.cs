// Stand-in of the Unity engine (UnityEngine) for running the game headless: not Unity's code.
// Objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    [NonSerialized] internal bool destroyed;
    [NonSerialized] string objName;

    public string name
    {
        get { return this is Component c ? c.gameObject.name : objName; }
        set { if (this is Component c) c.gameObject.name = value; else objName = value; }
    }

    static bool Dead(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !Dead(o);
    public override bool Equals(object other) => ReferenceEquals(this, other);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name + " (" + GetType().FullName + ")";

    // Copies the whole GameObject tree of a GameObject or Component; references into the tree point at the copies.
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject src = original as GameObject ?? (original as Component)?.gameObject;
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        var order = new List<Component>();
        GameObject root = CopyTree(src, map, order);
        root.name = src.name + "(Clone)";
        var copies = new List<Component>();
        foreach (var c in order)
        {
            var n = (Component)map[c];
            copies.Add(n);
            // Copies every instance field declared on the component's own classes unless it is
            // marked NonSerialized, so private fields without SerializeField are copied too,
            // unlike Unity, which copies only serialized fields. Values other than engine objects,
            // one-dimensional arrays and List<T> are shared with the original, where Unity would
            // clone a serializable class instance.
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(n, Remap(f.GetValue(c), map));
        }
        root.transform.localPosition = src.transform.position;
        if (!Host.building && root.activeSelf) Host.Activate(copies);
        return (T)map[original];
    }

    static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<Component> order)
    {
        var g = new GameObject(s.name, s.transform is RectTransform) { active = s.active || s.prefab, layer = s.layer };
        map[s] = g;
        foreach (var c in s.comps)
        {
            if (c.destroyed) continue;
            Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType(), true);
            if (!(c is Transform)) g.Attach(n);
            map[c] = n;
            order.Add(c);
        }
        foreach (var ch in s.transform.children)
        {
            var cg = CopyTree(ch.go, map, order);
            cg.transform.parentT = g.transform;
            g.transform.children.Add(cg.transform);
        }
        return g;
    }

    static object Remap(object v, Dictionary<object, object> map)
    {
        if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
        if (v is Array a && a.Rank == 1)
        {
            var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
            return n;
        }
        if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var n = (IList)Activator.CreateInstance(v.GetType());
            foreach (var x in l) n.Add(Remap(x, map));
            return n;
        }
        return v;
    }

    public static void DontDestroyOnLoad(Object target)
    {
        var g = target as GameObject ?? (target as Component)?.gameObject;
        if (!(g is null)) Host.Root(g).kept = true;
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        foreach (var c in Host.components) if (c is T t && !c.destroyed && c.go.activeInHierarchy) return t;
        return null;
    }

    public static Object[] FindObjectsOfType(Type type)
    {
        var l = new List<Object>();
        foreach (var c in Host.components) if (type.IsInstanceOfType(c) && !c.destroyed && c.go.activeInHierarchy) l.Add(c);
        return l.ToArray();
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new List<Component>();
    internal bool active = true, kept, prefab;
    public int layer { get; set; }
    public Transform transform { get; private set; }

    public GameObject(string name, params Type[] components)
        : this(name, Array.Exists(components, t => typeof(RectTransform).IsAssignableFrom(t)))
    {
        foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
    }

    internal GameObject(string name, bool rect)
    {
        this.name = name;
        transform = rect ? new RectTransform() : new Transform();
        Attach(transform);
        Host.objects.Add(this);
    }

    internal void Attach(Component c) { c.go = this; comps.Add(c); Host.components.Add(c); }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (active == value || destroyed) return;
        bool was = activeInHierarchy;
        active = value;
        Host.Changed(this, was);
    }

    public Component AddComponent(Type componentType)
    {
        if (typeof(Transform).IsAssignableFrom(componentType))
            throw new ArgumentException("make a RectTransform with new GameObject(name, typeof(RectTransform))");
        var c = (Component)Activator.CreateInstance(componentType, true);
        Attach(c);
        if (!Host.building && activeInHierarchy) Host.Activate(new List<Component> { c });
        return c;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component GetComponent(Type type)
    {
        foreach (var c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
        return null;
    }

    public T GetComponent<T>()
    {
        foreach (var c in comps) if (!c.destroyed && c is T t) return t;
        return default;
    }

    public T[] GetComponentsInChildren<T>()
    {
        var l = new List<T>();
        foreach (var c in Tree()) if (c is T t && c.go.activeInHierarchy) l.Add(t);
        return l.ToArray();
    }

    // Components of this object and its descendants, depth first.
    internal List<Component> Tree(List<Component> l = null)
    {
        l ??= new List<Component>();
        foreach (var c in comps) if (!c.destroyed) l.Add(c);
        foreach (var ch in transform.children) ch.go.Tree(l);
        return l;
    }
}

public class Component : Object
{
    [NonSerialized] internal GameObject go;
    [NonSerialized] internal bool awoken, started, enabledCalled;
    internal virtual bool On => true;
    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T GetComponent<T>() => go.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
}

public class Behaviour : Component
{
    bool enabledFlag = true;
    internal override bool On => enabledFlag;

    public bool enabled
    {
        get { return enabledFlag; }
        set
        {
            if (enabledFlag == value) return;
            enabledFlag = value;
            if (value && awoken && !enabledCalled && !Host.building && go.activeInHierarchy) { enabledCalled = true; Host.Send(this, "OnEnable"); }
            else if (!value && enabledCalled) { enabledCalled = false; Host.Send(this, "OnDisable"); }
        }
    }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (destroyed || !go.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        return Host.StartRoutine(this, routine);
    }

    public void StopAllCoroutines() => Host.StopRoutines(this);
    public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
    public void CancelInvoke() => Host.CancelInvokes(this, null);
    public void CancelInvoke(string methodName) => Host.CancelInvokes(this, methodName);
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal int frame;
    internal double at;
    internal bool done;
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

// No rotation: world position = parent position + parent world scale x local position.
public class Transform : Component
{
    [NonSerialized] internal Transform parentT;
    [NonSerialized] internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Vector3 localEulerAngles { get; set; }

    internal Vector3 WorldScale => parentT is null ? localScale : Vector3.Mul(parentT.WorldScale, localScale);

    public Vector3 position
    {
        get { return parentT is null ? localPosition : parentT.position + Vector3.Mul(parentT.WorldScale, localPosition); }
        set
        {
            if (parentT is null) { localPosition = value; return; }
            Vector3 s = parentT.WorldScale, p = parentT.position, l = localPosition;
            if (s.x != 0) l.x = (value.x - p.x) / s.x;
            if (s.y != 0) l.y = (value.y - p.y) / s.y;
            if (s.z != 0) l.z = (value.z - p.z) / s.z;
            localPosition = l;
        }
    }

    public Transform parent => parentT;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public void SetParent(Transform p) => SetParent(p, true);

    public void SetParent(Transform p, bool worldPositionStays)
    {
        Vector3 wp = position, ws = WorldScale;
        bool was = go.activeInHierarchy;
        parentT?.children.Remove(this);
        parentT = p is null || p.destroyed ? null : p;
        parentT?.children.Add(this);
        if (worldPositionStays)
        {
            position = wp;
            Vector3 s = parentT is null ? Vector3.one : parentT.WorldScale, l = localScale;
            if (s.x != 0) l.x = ws.x / s.x;
            if (s.y != 0) l.y = ws.y / s.y;
            if (s.z != 0) l.z = ws.z / s.z;
            localScale = l;
        }
        Host.Changed(go, was);
    }
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition
    {
        get { return localPosition; }
        // anchoredPosition here is just the x and y of localPosition, with no anchors or pivot.
        // Unity measures it from the anchor reference point.
        set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }
}
