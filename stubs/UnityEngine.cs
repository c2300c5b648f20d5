// A plain stand-in for the Unity engine: the members that the scripts call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public static List<GameObject> all = new();
    public string name, tag;
    public bool activeSelf = true;
    internal bool dead, kept;
    internal List<Component> c = new();
    public Vector3 position;
    // Here an object is its own transform.
    public GameObject transform => this;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public void SetActive(bool a) => activeSelf = a;

    public T AddComponent<T>() where T : Component, new()
    {
        var t = new T { gameObject = this };
        c.Add(t);
        t.Send("Awake");
        return t;
    }
}

public class Component
{
    public GameObject gameObject;
    public GameObject transform => gameObject;
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public T GetComponent<T>() where T : Component => (T)gameObject.c.Find(x => x is T);

    internal void Send(string message, params object[] a) => GetType().GetMethod(message, Any)?.Invoke(this, a);

    // Destroyed equals null, as in Unity.
    public static bool operator ==(Component a, Component b) => ReferenceEquals(a, b) || (a is null || a.gameObject.dead) && (b is null || b.gameObject.dead);
    public static bool operator !=(Component a, Component b) => !(a == b);

    public static void DontDestroyOnLoad(Component o) => o.gameObject.kept = true;

    /// <summary>
    /// Unlike Unity, the clone keeps the source's name without "(Clone)" and is always active, even
    /// when the source is not.
    /// </summary>
    public static GameObject Instantiate(GameObject o)
    {
        var g = new GameObject(o.name) { tag = o.tag, position = o.position };
        var copies = new Dictionary<object, object> { [o] = g };
        g.c = o.c.Select(k => (Component)(copies[k] = k.MemberwiseClone())).ToList();
        foreach (var k in g.c)
        {
            foreach (var f in k.GetType().GetFields(Any))
            {
                if (f.GetValue(k) is object v && copies.TryGetValue(v, out var copy))
                {
                    f.SetValue(k, copy);
                }
            }
            k.Send("Awake");
        }
        return g;
    }
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Unlike Unity, every yielded value must be a WaitForSeconds; Engine.Frame resumes the routine
    /// once its time has passed.
    /// </summary>
    public void StartCoroutine(IEnumerator e)
    {
        if (e.MoveNext())
        {
            Engine.routines.Add((this, e, Time.now + ((WaitForSeconds)e.Current).seconds));
        }
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float angularVelocity, rotation;
    Vector2 force;
    float torque;

    public void AddForce(Vector2 f) => force = new(force.x + f.x, force.y + f.y);

    public void AddRelativeForce(Vector2 f)
    {
        float a = rotation * MathF.PI / 180, c = MathF.Cos(a), s = MathF.Sin(a);
        AddForce(new(f.x * c - f.y * s, f.x * s + f.y * c));
    }

    public void AddTorque(float t) => torque += t;

    /// <summary>
    /// Unlike Unity, there is no gravity, mass or drag: one 0.02 s step with an upward force of 10
    /// adds 0.2 to velocity.y and 0.004 to y.
    /// </summary>
    internal void Step(float d)
    {
        velocity = new(velocity.x + force.x * d, velocity.y + force.y * d);
        angularVelocity += torque * d * 180 / MathF.PI;
        rotation += angularVelocity * d;
        transform.position.x += velocity.x * d;
        transform.position.y += velocity.y * d;
        (force, torque) = (default, 0);
    }
}

public class AudioSource : Component
{
    /// <summary>
    /// Prints instead of playing audio, unlike Unity.
    /// </summary>
    public void Play() => Console.WriteLine("sound: " + gameObject.name);
}

public class AudioClip
{
}

public class Collision2D
{
    public GameObject transform;
}

public class WaitForSeconds(float s)
{
    internal float seconds = s;
}

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => default;
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z);

public static class Random
{
    static System.Random r = new();
    public static int Range(int a, int b) => r.Next(a, b);
    public static float Range(float a, float b) => a + (float)r.NextDouble() * (b - a);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Held in memory only, unlike Unity, which saves them between runs.
    /// </summary>
    static Dictionary<string, int> values = new();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int v) => values[key] = v;
}

public static class Time
{
    public static float timeScale = 1;
    internal static double now;
}

// The game hands in its scene builder and runs frames.
public static class Engine
{
    public static Action<string> build;
    internal static string scene;
    internal static List<(MonoBehaviour m, IEnumerator e, double at)> routines = new();
    static HashSet<Component> started = new();

    public static void Frame()
    {
        foreach (var m in GameObject.all.SelectMany(o => o.c.OfType<MonoBehaviour>()).ToArray().Where(m => m.gameObject.activeSelf))
        {
            if (started.Add(m))
            {
                m.Send("Start");
            }
            m.Send("Update");
        }
        float d = .02f * Time.timeScale;
        Time.now += d;
        foreach (var r in routines.ToArray())
        {
            if (r.m != null && r.m.gameObject.activeSelf && r.at <= Time.now + 1e-6)
            {
                routines.Remove(r);
                r.m.StartCoroutine(r.e);
            }
        }
        var bodies = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.c.OfType<Rigidbody2D>()).ToArray();
        foreach (var b in bodies)
        {
            b.Step(d);
        }
        // Unlike Unity's once-per-contact event, every component of a gets OnCollisionEnter2D on
        // each frame while b's centre is under 1 unit away.
        var touches = (from a in bodies from b in bodies let p = a.transform.position let q = b.transform.position
            where a != b && new Vector2(p.x - q.x, p.y - q.y).magnitude < 1 from k in a.gameObject.c select (k, b)).ToArray();
        foreach (var (k, b) in touches)
        {
            k.Send("OnCollisionEnter2D", new Collision2D { transform = b.transform });
        }
        if (scene != null)
        {
            GameObject.all.RemoveAll(o => o.dead = !o.kept);
            build(scene);
            scene = null;
        }
    }
}
