// Stand-in for the Unity engine: what the scripts and the start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : System.Attribute { }

public class Object
{
    internal bool destroyed;

    // As in the engine, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Copies are shallow, so reference fields stay shared; Unity also clones child objects.
        var copies = original.components.Select(c => (Component)c.MemberwiseClone()).ToArray();
        return Engine.Add(new GameObject(copies) { tag = original.tag, transform = { position = position, rotation = rotation } });
    }

    /// <summary>
    /// Also finds inactive objects, which Unity skips.
    /// </summary>
    public static T FindObjectOfType<T>() => Engine.Components().OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(params Component[] added)
    {
        foreach (var component in added) component.gameObject = this;
        components.AddRange(added);
    }

    /// <summary>
    /// Only sets the flag; Unity also stops Update calls on an inactive object.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    public void Invoke(string methodName, float time) => Engine.waiting.Add((this, methodName, Time.time + time));
}

public class MonoBehaviour : Component { }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z);

public struct Quaternion
{
    /// <summary>
    /// Holds angles as given; Unity's eulerAngles reads them back between 0 and 360.
    /// </summary>
    public Vector3 eulerAngles;
    public static Quaternion identity;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
}

public static class Random
{
    static readonly System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class PlayerPrefs
{
    /// <summary>
    /// Kept in memory only; Unity saves them across runs.
    /// </summary>
    static readonly Dictionary<string, int> values = new();
    public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
    public static void SetInt(string key, int value) => values[key] = value;
}

public class Rigidbody2D : Component { public Vector2 velocity; }
public class Animator : Component { public void SetTrigger(string name) => System.Console.WriteLine("animation: " + name); }
public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("sound: " + clip.name); }
public class AudioClip : Object { public string name; }
public class Collision2D { public GameObject gameObject; }

// The engine's own part: the scene, waiting coroutines and Invokes, and the frame loop.
public static class Engine
{
    public const float fixedStep = 0.02f;
    public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static Dictionary<string, System.Func<GameObject[]>> scenes = new();
    internal static List<GameObject> objects = new();
    internal static List<(Component owner, object work, float time)> waiting = new();

    public static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

    public static GameObject Add(GameObject o)
    {
        objects.Add(o);
        o.components.ForEach(c => Call(c, "Awake"));
        // Start runs at once here; Unity defers it until just before the first Update.
        o.components.ForEach(c => Call(c, "Start"));
        return o;
    }

    // Calls a script's method by name, private ones too.
    public static void Call(Component component, string method, params object[] args) => component.GetType().GetMethod(method, Members)?.Invoke(component, args);

    internal static void Step(Component owner, IEnumerator routine)
    {
        if (routine.MoveNext()) waiting.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
    }

    // A frame of one fixed step; at time scale 0 scaled time stands still.
    public static void Frame()
    {
        Time.time += Time.deltaTime = fixedStep * Time.timeScale;
        if (Time.timeScale > 0)
        {
            // Exactly one FixedUpdate per frame; Unity may run none or several.
            Components().ForEach(c => Call(c, "FixedUpdate"));
            foreach (var body in Components().OfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
            }
        }
        Components().ForEach(c => Call(c, "Update"));
        foreach (var due in waiting.Where(w => w.time <= Time.time).ToList())
        {
            waiting.Remove(due);
            if (due.work is IEnumerator routine) Step(due.owner, routine);
            else Call(due.owner, (string)due.work);
        }
    }
}
