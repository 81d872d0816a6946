// A stand-in for the Unity engine, not the engine: maths, time, input, screen and the plain components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle / Mathf.Rad2Deg / 2, scale = MathF.Sin(half) / MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            return new Quaternion { x = axis.x * scale, y = axis.y * scale, z = axis.z * scale, w = MathF.Cos(half) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;

        public static float Abs(float f) => Math.Abs(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        /// <summary>t is clamped to 0..1.</summary>
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Keys are pressed and released by the host (Engine.Press, Engine.Release).</summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, with a fixed 1920 by 1080 default. In Unity, Screen.width and
        /// Screen.height are read-only and follow the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Always false here, whereas Unity returns true when running in the editor.
        /// </summary>
        public static bool isEditor => false;
        public static void Quit() => Engine.Running = false;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes straight to standard output, whereas Unity sends messages to its log and console
        /// window.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Orthographic: its view is 2 * orthographicSize high, at the screen's aspect, round its position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        Vector3 ViewSize => new Vector3(2 * orthographicSize * Screen.width / Screen.height, 2 * orthographicSize, 1);

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            transform.position.x + (p.x / Screen.width - 0.5f) * ViewSize.x,
            transform.position.y + (p.y / Screen.height - 0.5f) * ViewSize.y,
            transform.position.z + p.z);

        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3(
            (p.x - transform.position.x) / ViewSize.x + 0.5f,
            (p.y - transform.position.y) / ViewSize.y + 0.5f,
            p.z - transform.position.z);

        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    /// <summary>Plays nothing: it only holds the clip, the volume and whether it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class ExecuteInEditMode : Attribute { }
    public class CreateAssetMenuAttribute : Attribute { public string menuName { get; set; } }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType;
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
    }
}
