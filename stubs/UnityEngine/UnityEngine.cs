// A plain stand-in for the Unity engine, not Unity's code: only what the game's scripts and its host call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        /// <summary>
        /// A zero-length vector gives NaN components here, unlike Unity, which returns zero.
        /// </summary>
        public Vector3 normalized => this / Mathf.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => a * (1f / d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => System.MathF.Sqrt(f);
    }

    public static class Random
    {
        /// <summary>
        /// max is never returned here; Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = .02f;
    }

    public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), before = held;
        public static void SetKeys(IEnumerable<KeyCode> keys)
        {
            before = held;
            held = new(keys);
        }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }

    public class GameObject
    {
        public Transform transform = new();
        internal List<Component> components = new();
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components)
            {
                // Only non-public methods are found, and a missing receiver is skipped silently;
                // Unity also calls public ones and by default logs an error when none answers.
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component { }

    public class Transform
    {
        public Vector3 position, forward;
        public void LookAt(Transform target) => forward = (target.position - position).normalized;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loaded;
        public static void LoadScene(string sceneName) => loaded = sceneName;
    }
}
