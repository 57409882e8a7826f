// Stand-in for the Unity engine: the members that the scripts, the example and the tests call, with the
// engine's order of messages, frames, coroutines and scene loads. It draws nothing; transforms do no
// hierarchy maths, rotations keep their Euler angles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    /// <summary>
    /// Only a null reference converts to false here; Unity also gives false for a destroyed object.
    /// </summary>
    public static implicit operator bool(Object o) => o is object;

    /// <summary>
    /// Unlike Unity's, this copy keeps the original's name without a (Clone) suffix, comes out
    /// active even from an inactive original, and copies no child objects.
    /// </summary>
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name);
        copy.m_Components = original.m_Components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.m_Components.ForEach(c => c.gameObject = copy);
        copy.transform = (Transform)copy.m_Components[0];
        Engine.Notify(copy, true);
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> s_Scene = new List<GameObject>();
    internal List<Component> m_Components = new List<Component>();
    public string name;
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new RectTransform { gameObject = this };
        m_Components.Add(transform);
        s_Scene.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public static GameObject Find(string name) => s_Scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        m_Components.Add(c);
        if (activeInHierarchy)
            Engine.Enable(c);
        return c;
    }

    /// <summary>
    /// Only the object's own behaviours get OnEnable or OnDisable here; Unity also sends them to
    /// the behaviours of children whose active state in the hierarchy changes.
    /// </summary>
    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        if (was != activeInHierarchy)
            Engine.Notify(this, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool m_Awoken, m_Started;

    public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    public void StopAllCoroutines() => Engine.s_Routines.RemoveAll(r => r.owner == this);
}

public class Transform : Component
{
    public Vector3 position, localPosition;
    public Quaternion rotation;
    public Transform parent;
    public void SetParent(Transform p, bool worldPositionStays) => parent = p;
    public void Translate(Vector3 translation) => position += translation;
}

public class RectTransform : Transform { }

public class Camera : Component { public float fieldOfView = 60f; }

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
}

public record struct Color(float r, float g, float b, float a = 1f);

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Random
{
    private static System.Random s_Random = new();
    public static int Range(int min, int max) => s_Random.Next(min, max);
}

public static class Time { public static float timeScale = 1f, deltaTime, time; public static int frameCount; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static string s_LastURL;
    /// <summary>
    /// Records and prints the address instead of opening it as Unity does.
    /// </summary>
    public static void OpenURL(string url)
    {
        s_LastURL = url;
        Console.WriteLine("[URL] " + url);
    }
}

public record WaitForSeconds(float seconds);

public class AsyncOperation { public bool allowSceneActivation = true; internal string m_Scene; }

/// <summary>Sends the engine's messages and runs its frames.</summary>
public static class Engine
{
    internal static bool s_Building;
    internal static List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> s_Routines = new();

    private static object Send(MonoBehaviour b, string message) => b.GetType().GetMethod(message, k_Own)?.Invoke(b, null);
    private const BindingFlags k_Own = BindingFlags.Instance | BindingFlags.NonPublic;

    /// <summary>Sets a component's serialized fields from name and value pairs, as a scene file does.</summary>
    public static void Set(Component c, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            c.GetType().GetField((string)fields[i], k_Own).SetValue(c, fields[i + 1]);
    }

    internal static void Enable(Component c)
    {
        if (s_Building || !(c is MonoBehaviour b))
            return;
        if (!b.m_Awoken)
        {
            b.m_Awoken = true;
            Send(b, "Awake");
        }
        Send(b, "OnEnable");
    }

    internal static void Notify(GameObject o, bool active)
    {
        foreach (MonoBehaviour b in o.m_Components.OfType<MonoBehaviour>().ToList())
        {
            if (active)
                Enable(b);
            else if (!s_Building)
            {
                Send(b, "OnDisable");
                b.StopAllCoroutines();
            }
        }
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            s_Routines.Add((owner, routine, Time.frameCount, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
    }

    internal static void Build(string scene)
    {
        foreach (GameObject o in GameObject.s_Scene.Where(o => o.activeInHierarchy).ToList())
            Notify(o, false);
        GameObject.s_Scene.Clear();
        s_Routines.Clear();
        s_Building = true;
        SceneManager.s_Builders[scene]();
        s_Building = false;
        foreach (Component c in GameObject.s_Scene.ToList().SelectMany(o => o.m_Components))
            if (c is MonoBehaviour { m_Awoken: false } && c.gameObject.activeInHierarchy)
                Enable(c);
    }

    /// <summary>Runs one frame of the given length.</summary>
    public static void Frame(float seconds)
    {
        Time.frameCount++;
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        if (SceneManager.s_Pending is { allowSceneActivation: true } pending)
        {
            SceneManager.s_Pending = null;
            Build(SceneManager.s_Loaded = pending.m_Scene);
        }
        foreach (MonoBehaviour b in Active().Where(b => !b.m_Started && b.gameObject.activeInHierarchy))
        {
            b.m_Started = true;
            if (Send(b, "Start") is IEnumerator routine)
                b.StartCoroutine(routine);
        }
        foreach (MonoBehaviour b in Active())
            if (b.gameObject.activeInHierarchy)
                Send(b, "Update");
        foreach (var r in s_Routines.ToList())
            if (r.frame < Time.frameCount && Time.time >= r.time && s_Routines.Remove(r))
                Step(r.owner, r.routine);
    }

    private static List<MonoBehaviour> Active() =>
        GameObject.s_Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.m_Components).OfType<MonoBehaviour>().ToList();
}
