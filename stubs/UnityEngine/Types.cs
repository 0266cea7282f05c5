// Stand-in for Unity's engine: the components, values and services that the game's scripts use, done plainly
// (no hierarchy maths, no gravity or collisions, blank art and sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// position is not moved with parent here, where Unity's world position follows the parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        public Quaternion localRotation { get => rotation; set => rotation = value; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CapsuleCollider2D : Collider2D { }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>
    /// No gravity acts on this body, where Unity pulls it down by its gravity scale.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // Mass 1: an impulse adds itself to the velocity, a force acts for one fixed step.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * .02f;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new();
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.GetValueOrDefault(name);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float start = float.NaN;
        public void Play() => start = Time.time;
        public bool isPlaying => clip != null && Time.time - start < clip.length;
        public float time => isPlaying ? Time.time - start : 0;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Every frame lasts 0.02 s here, so time is only frameCount times that; Unity's frame time
        /// varies.
        /// </summary>
        public static float time => frameCount * .02f;
    }

    public enum KeyCode { None, A, D, F, G, H, J, K, L, O, P, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new();
        internal static readonly Dictionary<KeyCode, int> downAt = new(), upAt = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => downAt.GetValueOrDefault(key) == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => upAt.GetValueOrDefault(key) == Time.frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => Vector3.Lerp(a, b, t);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    /// <summary>Keeps the Euler angles as given: a 180 turn on y reads back 180.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new() { eulerAngles = euler };
    }
}
