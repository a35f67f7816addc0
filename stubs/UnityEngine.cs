// Stand-in for the Unity engine, UnityEngine.UI's Image and TextMeshPro's TMP_Text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
public class SerializeField : Attribute;
public class Header(string name) : Attribute;
public class GameObject
{
    public static List<GameObject> live = [];
    public string tag;
    public List<Component> components;
    public Transform transform = new();
    public GameObject(string tag, params Type[] types)
    {
        this.tag = tag;
        components = types.Select(t => (Component)Activator.CreateInstance(t)).ToList();
        components.ForEach(c => c.gameObject = this);
        live.Add(this);
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => live.Find(g => g.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(g => g.tag == tag).ToArray();
    /// <summary>
    /// A method that no component defines is skipped silently; Unity's SendMessage by default logs
    /// an error when a message has no receiver.
    /// </summary>
    public void SendMessage(string method, params object[] args) =>
        components.ForEach(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args));
}
public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// True for any non-null reference; Unity's also gives false for destroyed objects.
    /// </summary>
    public static implicit operator bool(Component c) => c is not null;
    /// <summary>
    /// The new components get default field values, unlike Unity's Instantiate, which copies the
    /// original's serialized fields.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new(original.tag, original.components.Select(c => c.GetType()).ToArray()) { transform = { position = position, rotation = rotation } };
    /// <summary>
    /// Removes the object at once; Unity destroys it after the current frame's updates.
    /// </summary>
    public static void Destroy(GameObject g) => GameObject.live.Remove(g);
}
public class MonoBehaviour : Component;
public class Transform
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public void Translate(Vector3 v) => position = (N.Vector3)position + N.Vector3.Transform(v, rotation.q);
}
public record struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Mathf.Clamp(t, 0, 1));
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    /// <summary>
    /// Prints only x and y, to at most two decimals; Unity's prints all three components.
    /// </summary>
    public override string ToString() => $"({x:0.##},{y:0.##})";
}
public record struct Quaternion(N.Quaternion q)
{
    public static Quaternion identity => new(N.Quaternion.Identity);
    public static Quaternion Euler(Vector3 e) => new(N.Quaternion.CreateFromYawPitchRoll(e.y / Mathf.Rad2Deg, e.x / Mathf.Rad2Deg, e.z / Mathf.Rad2Deg));
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
}
public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}
public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}
/// <summary>
/// A fixed step, where Unity measures the real time since the last frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }
public static class Application { public static string version = "1.0"; }
public record struct Touch(Vector3 position);
public static class Input
{
    public static Touch[] touches = [];
    public static bool mouse;
    public static Vector3 mousePosition;
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int i) => touches[i];
    public static bool GetMouseButton(int button) => button == 0 && mouse;
}
public class Camera : Component
{
    public Color backgroundColor;
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    /// <summary>
    /// Returns the point unchanged; Unity converts screen pixels to world units.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => p;
}
public record struct Color(float r, float g, float b, float a = 1)
{
    public static Color operator *(Color c, float d) => new(c.r * d, c.g * d, c.b * d, c.a * d);
    public static void RGBToHSV(Color c, out float h, out float s, out float v)
    {
        v = Math.Max(c.r, Math.Max(c.g, c.b));
        float d = v - Math.Min(c.r, Math.Min(c.g, c.b));
        s = v == 0 ? 0 : d / v;
        h = d == 0 ? 0 : ((v == c.r ? (c.g - c.b) / d : v == c.g ? 2 + (c.b - c.r) / d : 4 + (c.r - c.g) / d) + 6) % 6 / 6;
    }
    public static Color HSVToRGB(float h, float s, float v)
    {
        float F(int n) => v - v * s * Math.Clamp(Math.Min((n + h * 6) % 6, 4 - (n + h * 6) % 6), 0, 1);
        return new(F(5), F(3), F(1));
    }
}
public static class PlayerPrefs
{
    static Dictionary<string, int> prefs = [];
    public static int GetInt(string key) => prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static bool HasKey(string key) => prefs.ContainsKey(key);
}
public class Animator : Component
{
    public Dictionary<string, bool> parameters = [];
    public void SetBool(string name, bool value) => parameters[name] = value;
    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    /// <summary>
    /// The flag stays true; Unity resets a trigger once a transition uses it.
    /// </summary>
    public void SetTrigger(string name) => parameters[name] = true;
}
public class SpriteRenderer : Component { public Color color; }
public class Collider2D : Component;
public class ParticleSystem : Component
{
    Color color;
    public MainModule main => new(this);
    public record struct MainModule(ParticleSystem system) { public Color startColor { get => system.color; set => system.color = value; } }
}
namespace UI { public class Image : Component { public Color color; } }
}

namespace TMPro { public class TMP_Text : UnityEngine.Component { public string text; public UnityEngine.Color faceColor; } }
