// Stand-in for Unity's value types and static services (vectors, Quaternion, Color, Mathf, Random,
// Time, Input, Screen, Camera, PlayerPrefs, Debug, Application, physics, attributes): only the
// members that src/ calls, behaving as Unity documents them. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var delta = target - current;
            float distance = Mathf.Sqrt(delta.x * delta.x + delta.y * delta.y + delta.z * delta.z);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + delta / distance * maxDistanceDelta;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    /// <summary>Holds Euler angles; multiplying adds them, as the scripts turn objects about one axis at a time.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.eulerAngles + b.eulerAngles);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float PingPong(float t, float length) => length - Math.Abs(length - Repeat(t, length * 2));
        static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>Stand-in only: the host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.Live().Where(go => go.tag == "MainCamera")
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);

        /// <summary>
        /// The camera's rotation is ignored in this stub; Unity applies it.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            return transform.position + new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory in this stub; Unity writes them to disk, so
        /// they outlast the application.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Stand-in only: the host sees that the game asked to quit.</summary>
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        /// <summary>
        /// Only logs the URL in this stub; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Quaternion rotation => transform.rotation;
        /// <summary>
        /// Force changes velocity at once by deltaTime in this stub; Unity applies it in the next
        /// physics step using fixedDeltaTime.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass * Time.deltaTime;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        /// <summary>Stand-in only: the host reports a hit by the other object.</summary>
        public Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenu : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
