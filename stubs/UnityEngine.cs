// A plain stand-in for the Unity engine, not the engine: only the members src/ and example/ call.
// Engine plays the host's part: the scene, the clock and the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class SerializeField : System.Attribute {}
    public class HideInInspector : System.Attribute {}

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static readonly Vector2 zero;
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        /// <summary>
        /// Prints no z, unlike Unity, which prints all three components.
        /// </summary>
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Quaternion { public static readonly Quaternion identity; }

    public class Object {
        /// <summary>Puts into the scene, at position, a copy of the original's object and components.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component {
            GameObject copy = new GameObject { layer = original.gameObject.layer };
            copy.transform.position = position;
            foreach (Component c in original.gameObject.components) {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            // No Awake runs on the copy, unlike Unity's Instantiate.
            return copy.GetComponent<T>();
        }

        public static void Destroy(Object obj) {
            // Removes the component at once and ignores a GameObject. Unity destroys either after
            // the current update loop.
            if (obj is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// Only GameObjects are found, so a component type gives an empty array, unlike Unity.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Scene.OfType<T>().ToArray();
    }

    public class GameObject : Object {
        public int layer;
        public Transform transform = new Transform();
        internal List<Component> components = new();

        public GameObject() {
            transform.gameObject = this;
            Engine.Scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector3 position; }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
        public void StopCoroutine(IEnumerator routine) => Engine.waiting.Remove(routine);
    }

    /// <summary>
    /// Holds values only: nothing moves the body, unlike Unity's physics.
    /// </summary>
    public class Rigidbody2D : Component { public float gravityScale = 1; public Vector2 velocity; }

    public class WaitForSeconds(float seconds) { public readonly float seconds = seconds; }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random {
        static readonly System.Random rng = new();
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Physics2D { public static bool queriesStartInColliders = true; }

    /// <summary>
    /// "Default" gives -1 here, unlike Unity, which gives 0.
    /// </summary>
    public static class LayerMask { public static int NameToLayer(string name) => name == "UI" ? 5 : -1; }

    public static class PlayerPrefs {
        /// <summary>
        /// Kept in memory only and never saved, unlike Unity.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new();
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Engine {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> Scene = new();
        internal static readonly Dictionary<IEnumerator, float> waiting = new();

        internal static void Step(IEnumerator routine) {
            waiting.Remove(routine);
            if (routine.MoveNext()) waiting[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>One frame: the clock, each enabled Start once and Update, the due coroutines.</summary>
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mono in Scene.ToArray().SelectMany(go => go.GetComponents<MonoBehaviour>())) {
                if (!mono.enabled) continue;
                if (!mono.started) {
                    mono.started = true;
                    Call(mono, "Start");
                }
                Call(mono, "Update");
            }
            foreach (IEnumerator due in waiting.Where(w => w.Value <= Time.time).Select(w => w.Key).ToArray()) {
                if (waiting.ContainsKey(due)) Step(due);
            }
        }

        static void Call(MonoBehaviour mono, string name) =>
            mono.GetType().GetMethod(name, Members)?.Invoke(mono, null);

        /// <summary>Fills a [SerializeField] field, as scene loading does.</summary>
        public static void Serialize(object target, string field, object value) =>
            target.GetType().GetField(field, Members).SetValue(target, value);

        /// <summary>A fresh engine: an empty scene, the clock at zero and nothing stored.</summary>
        public static void Reset() {
            Scene.Clear();
            waiting.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour { public string text; }

    /// <summary>
    /// value is not clamped to maxValue, unlike Unity's Slider.
    /// </summary>
    public class Slider : MonoBehaviour { public float value, maxValue; }
}
