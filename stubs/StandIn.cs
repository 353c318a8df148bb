// Stand-in for the host's part of the Unity engine: the player loop (frames, Start, FixedUpdate,
// Update, LateUpdate, Invoke, coroutines, delayed Destroy), the scene, prefab assets for
// Resources.Load, scene loading, and the blank placeholders that stand in for a scene's Inspector
// references and missing art. Used by the example and the tests; not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using CnControls;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class StandIn
{
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
    static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
    static readonly List<Coroutine> routines = new List<Coroutine>();
    static readonly List<(float due, Object obj)> destroys = new List<(float, Object)>();
    static readonly List<Object> pending = new List<Object>();
    static float time;
    static int frame;

    /// <summary>The live objects of the scene, as the hierarchy shows them.</summary>
    public static List<GameObject> Objects => scene.Where(g => !g.destroyed).ToList();

    /// <summary>Clears the scene, the assets, PlayerPrefs, Time and every stand-in's records.</summary>
    public static void Reset()
    {
        foreach (GameObject g in scene) Kill(g);
        scene.Clear();
        prefabs.Clear();
        invokes.Clear();
        routines.Clear();
        destroys.Clear();
        pending.Clear();
        time = 0;
        frame = 0;
        Time.timeScale = 1;
        Time.deltaTime = Time.timeSinceLevelLoad = Time.fixedTime = 0;
        PlayerPrefs.values.Clear();
        SceneManager.active = 0;
        Gizmos.drawn.Clear();
        Social.reports.Clear();
        Application.openedURL = null;
        Handheld.vibrations = 0;
        GoogleMobileAds.Api.MobileAds.appId = null;
        Analytics.sent.Clear();
        Advertisement.isInitialized = false;
        Advertisement.result = ShowResult.Finished;
        CnInputManager.axes.Clear();
        TappxManagerUnity.instance = new TappxManagerUnity();
    }

    /// <summary>A GameObject made as an asset: not in the scene, so it never wakes.</summary>
    public static GameObject Asset(string name) => new GameObject(name, true);

    /// <summary>Registers an asset under a path for Resources.Load.</summary>
    public static void Prefab(string path, Object asset) => prefabs[path] = asset;

    /// <summary>Runs frames of the given length until that much real time has passed.</summary>
    public static void Run(float seconds, float step = 0.02f)
    {
        for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
    }

    /// <summary>One frame of the player loop; its scaled length is seconds * Time.timeScale.</summary>
    public static void Frame(float seconds = 0.02f)
    {
        float dt = seconds * Time.timeScale;
        Time.deltaTime = dt;
        Time.timeSinceLevelLoad += dt;
        Time.fixedTime += dt;
        time += dt;
        frame++;
        List<MonoBehaviour> live = Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour m in live)
            if (Runs(m) && !m.started)
            {
                m.started = true;
                Call(m, "Start");
            }
        live = live.Where(m => m.started).ToList();
        if (dt > 0)
        {
            // FixedUpdate and the body step run once per frame with the frame's own dt, unlike
            // Unity's fixed timestep; bodies get no gravity, mass, collisions or triggers, so
            // velocity grows by force * dt and position by velocity * dt.
            foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "FixedUpdate");
            foreach (GameObject g in Objects)
                if (g.activeInHierarchy)
                    foreach (Rigidbody2D body in g.components.OfType<Rigidbody2D>())
                    {
                        body.velocity += body.force * dt;
                        body.force = default;
                        g.transform.position += (Vector3)body.velocity * dt;
                    }
        }
        foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "Update");
        foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
        {
            invokes.Remove(i);
            if (!i.owner.destroyed) Call(i.owner, i.method);
        }
        foreach (Coroutine c in routines.Where(c => c.due <= time && c.frame < frame).ToList())
            if (routines.Contains(c)) Step(c);
        foreach (var d in destroys.Where(d => d.due <= time).ToList())
        {
            destroys.Remove(d);
            pending.Add(d.obj);
        }
        foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "LateUpdate");
        foreach (Object o in pending.ToList()) Kill(o);
        pending.Clear();
    }

    static bool Runs(MonoBehaviour m) => !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy;

    /// <summary>Calls every method of that name taking args (or none), public or private.</summary>
    internal static bool Call(MonoBehaviour m, string name, params object[] args)
    {
        MethodInfo[] found = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.Name == name && x.GetParameters().Length <= args.Length).ToArray();
        foreach (MethodInfo method in found)
        {
            // An exception from a script method is rethrown and ends the frame, unlike Unity,
            // which logs it and goes on with the other scripts.
            try { method.Invoke(m, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
        return found.Length > 0;
    }

    internal static void Wake(MonoBehaviour m)
    {
        if (!m.awoken)
        {
            m.awoken = true;
            Call(m, "Awake");
        }
        if (m.enabled) Call(m, "OnEnable");
    }

    // As in Unity, only what is active in the hierarchy wakes or gets OnEnable / OnDisable.
    internal static void Activation(GameObject g, bool on)
    {
        if (!g.active) return;
        foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            if (on) Wake(m);
            else if (m.awoken && m.enabled) Call(m, "OnDisable");
        foreach (Transform child in g.transform.children.ToList()) Activation(child.gameObject, on);
    }

    static IEnumerable<GameObject> Tree(GameObject g)
        => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

    internal static void Later(MonoBehaviour owner, string method, float t) => invokes.Add((time + t, owner, method));

    internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
    {
        Coroutine c = new Coroutine { owner = owner, routine = routine };
        routines.Add(c);
        Step(c);
        return c;
    }

    internal static void StopRoutine(IEnumerator routine) => routines.RemoveAll(c => c.routine == routine);

    static void Step(Coroutine c)
    {
        if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
        {
            routines.Remove(c);
            return;
        }
        c.frame = frame;
        // Only WaitForSeconds delays a routine; any other yielded value, a nested IEnumerator or
        // Coroutine included, resumes it next frame, while Unity waits for a nested routine to
        // finish.
        c.due = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
    }

    internal static void Destroy(Object obj, float t)
    {
        if (obj is null) return;
        if (t > 0) destroys.Add((time + t, obj));
        else pending.Add(obj);
    }

    /// <summary>
    /// Destroying here calls neither OnDisable nor OnDestroy, unlike Unity; it only marks the
    /// object, or a GameObject's whole tree, so it compares equal to null.
    /// </summary>
    static void Kill(Object o)
    {
        if (o is GameObject g)
        {
            foreach (GameObject d in Tree(g))
            {
                d.destroyed = true;
                d.components.ForEach(c => c.destroyed = true);
            }
            g.transform.parent = null;
        }
        else if (o is Component c)
        {
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }
    }

    /// <summary>Scene loading: objects not kept by DontDestroyOnLoad leave.</summary>
    internal static void Load(int buildIndex)
    {
        foreach (GameObject g in Objects.Where(g => g.transform.parent is null && !g.kept)) Kill(g);
        // The scene changes at once, mid-frame, while Unity's LoadScene completes on the next
        // frame.
        SceneManager.active = buildIndex;
        Time.timeSinceLevelLoad = 0;
    }

    /// <summary>Copies a GameObject with its children and its components' fields, then wakes it.</summary>
    internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject source = original as GameObject ?? ((Component)original).gameObject;
        Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject copy = Copy(source, null, map);
        // Every field from the component's own type up to Behaviour is copied, private ones too,
        // while Unity copies only serialized fields.
        foreach (KeyValuePair<Object, Object> pair in map)
            if (pair.Key is Component from && !(from is Transform))
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(pair.Value, Remap(f.GetValue(from), map));
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        if (copy.active) Activation(copy, true);
        return map[original];
    }

    static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        GameObject copy = new GameObject(parent is null ? source.name + "(Clone)" : source.name) { tag = source.tag, active = source.active };
        copy.transform.position = source.transform.position;
        copy.transform.localScale = source.transform.localScale;
        copy.transform.rotation = source.transform.rotation;
        copy.transform.parent = parent;
        map[source] = copy;
        map[source.transform] = copy.transform;
        foreach (Component c in source.components.Where(c => !(c is Transform)))
        {
            Component n = (Component)Activator.CreateInstance(c.GetType(), true);
            n.gameObject = copy;
            copy.components.Add(n);
            map[c] = n;
        }
        foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
        return copy;
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
        if (value is Array a)
        {
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
            return a;
        }
        return value is ICollection ? Activator.CreateInstance(value.GetType(), value) : value;
    }

    /// <summary>
    /// What a scene's serialized references would give: every unassigned public field of an engine
    /// type gets a blank placeholder. Fields of the project's own classes are left to the host.
    /// </summary>
    internal static void Fill(MonoBehaviour m)
    {
        foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(m) is null && f.FieldType.Assembly == typeof(Object).Assembly)
                f.SetValue(m, Blank(f.FieldType, f.Name));
    }

    static object Blank(Type type, string name)
    {
        if (type.IsArray)
        {
            Array a = Array.CreateInstance(type.GetElementType(), 4);
            for (int i = 0; i < a.Length; i++) a.SetValue(Blank(type.GetElementType(), name + i), i);
            return a;
        }
        if (type == typeof(GameObject))
        {
            GameObject g = Asset(name);
            foreach (Type t in new[] { typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.Button), typeof(UnityEngine.UI.Text), typeof(Animator) })
                g.AddComponent(t);
            return g;
        }
        if (type == typeof(Transform)) return Asset(name).transform;
        if (typeof(Component).IsAssignableFrom(type)) return Asset(name).AddComponent(type);
        if (!typeof(Object).IsAssignableFrom(type)) return null;
        Object blank = (Object)Activator.CreateInstance(type, true);
        blank.name = name;
        return blank;
    }
}
