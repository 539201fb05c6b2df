// A plain stand-in for the Unity engine: only what the script and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Time { public static float deltaTime = 0.02f; }

public enum TouchPhase { Began, Moved }

public struct Touch { public Vector2 position; public TouchPhase phase; }

// The host sets each frame's touches.
public static class Input
{
    public static Touch[] touches = { };
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
}

public class Transform
{
    /// <summary>
    /// These are independent fields here, so setting forward leaves up and right unchanged, whereas
    /// in Unity all three follow the rotation.
    /// </summary>
    public Vector3 position, forward = new(0, 0, 1), up = new(0, 1, 0), right = new(1, 0, 0);
}

public class GameObject
{
    public Transform transform = new();
    internal List<Component> components = new();

    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }

    /// <summary>
    /// Finds only non-public instance methods and silently skips components that lack one; Unity
    /// also calls public methods and logs an error when no component receives the message.
    /// </summary>
    public void SendMessage(string methodName) =>
        components.ForEach(c => c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null));
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.components.Find(c => c is T) as T;
}

public class MonoBehaviour : Component { }

public class Camera : Component
{
    public float fieldOfView = 60;
    public int pixelWidth = 800, pixelHeight = 600;

    public Vector3 ScreenToWorldPoint(Vector3 p)
    {
        var t = transform;
        var h = p.z * MathF.Tan(fieldOfView * MathF.PI / 360) / pixelHeight;
        return t.position + t.forward * p.z + t.up * ((p.y * 2 - pixelHeight) * h) + t.right * ((p.x * 2 - pixelWidth) * h);
    }
}
