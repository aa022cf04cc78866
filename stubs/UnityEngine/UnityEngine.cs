// Stand-in for the Unity engine (the host, not rebuilt): only the members the scripts call, and Host.Frame, which plays a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal N.Vector3 v => new N.Vector3(x, y, z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.v * f);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    internal N.Quaternion q;
    internal Quaternion(N.Quaternion q) { this.q = q; }
    public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, t));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
    public Vector3 eulerAngles
    {
        get
        {
            var axes = N.Matrix4x4.CreateFromQuaternion(q);
            return new Vector3(Degrees(MathF.Asin(Math.Clamp(-axes.M32, -1, 1))), Degrees(MathF.Atan2(axes.M31, axes.M33)), Degrees(MathF.Atan2(axes.M12, axes.M22)));
        }
    }
    static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.localPosition = position;
        copy.transform.localRotation = rotation;
        foreach (var component in original.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }
}

public class GameObject : Object
{
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Host.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent;
    /// <summary>
    /// This uses the local rotation alone, whereas Unity's transform.forward is in world space and
    /// includes the parents' rotations.
    /// </summary>
    public Vector3 forward => new Vector3(N.Vector3.Transform(N.Vector3.UnitZ, localRotation.q));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Host.routines.Add(routine);
        }
    }

    /// <summary>
    /// Only non-public methods are found, so a public Start or Update is never called here, whereas
    /// Unity calls these messages whatever their access.
    /// </summary>
    internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Rigidbody : Component
{
    N.Vector3 force, torque, velocity, angularVelocity;

    public void AddForce(Vector3 force) => this.force += force.v;
    public void AddTorque(float x, float y, float z) => torque += new N.Vector3(x, y, z);

    /// <summary>
    /// No gravity is applied here, while Unity's Rigidbody applies gravity by default.
    /// </summary>
    internal void Move(float dt)
    {
        velocity += force * dt;
        angularVelocity += torque * dt;
        force = torque = N.Vector3.Zero;
        transform.localPosition = new Vector3(transform.localPosition.v + velocity * dt);
        if (angularVelocity != N.Vector3.Zero)
        {
            var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(angularVelocity), angularVelocity.Length() * dt);
            transform.localRotation = new Quaternion(turn * transform.localRotation.q);
        }
    }
}

public class Renderer : Component
{
    public Material material;
}

public class Material
{
}

public static class Input
{
    public static Dictionary<string, float> values = new Dictionary<string, float>();
    public static float GetAxis(string axisName) => values.GetValueOrDefault(axisName);
    /// <summary>
    /// True on every frame the value is nonzero, unlike Unity, where GetButtonDown is true only in
    /// the frame the button goes down.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => GetAxis(buttonName) != 0;
}

public static class Random
{
    static System.Random random = new System.Random();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 s here; Unity's Time.deltaTime is the measured duration of the last frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Host
{
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<IEnumerator> routines = new List<IEnumerator>();

    public static void Clear()
    {
        objects.Clear();
        routines.Clear();
    }

    public static void Frame()
    {
        var components = objects.SelectMany(o => o.components).ToArray();
        foreach (var body in components.OfType<Rigidbody>())
        {
            body.Move(Time.deltaTime);
        }
        var running = routines.ToArray();
        var behaviours = components.OfType<MonoBehaviour>().ToArray();
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Send("Start");
        }
        foreach (var behaviour in behaviours)
        {
            behaviour.Send("Update");
        }
        var finished = running.Where(r => !r.MoveNext()).ToHashSet();
        routines.RemoveAll(finished.Contains);
        foreach (var behaviour in behaviours)
        {
            behaviour.Send("LateUpdate");
        }
    }
}
