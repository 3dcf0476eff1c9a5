// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members the scripts of src/
// use, and Engine, the engine's part of calling them: the frame loop, coroutines and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Only a GameObject is destroyed, at once and without its children. A component passed in
        /// is ignored, whereas Unity removes that component and destroys objects, children
        /// included, at the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is not GameObject g || !g) return;
            g.Broadcast("OnDisable");
            g.destroyed = true;
            GameObject.scene.Remove(g);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>Runs the new behaviour's Awake, then its OnEnable.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            (component as MonoBehaviour)?.Call("OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.Find(g => g.name == name);

        /// <summary>Runs the method of that name, private ones too, on each behaviour; counts those that have it.</summary>
        internal int Broadcast(string methodName) => components.OfType<MonoBehaviour>().ToList().Count(b => b.Call(methodName));

        public void SendMessage(string methodName)
        {
            if (Broadcast(methodName) == 0) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>A root's position is its localPosition; a child's adds its parent's position.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            // Parent rotation and scale are not applied in this stub, unlike Unity.
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        /// <summary>
        /// Adds the angles and never wraps them past 360, whereas Unity composes a rotation and
        /// reports wrapped angles.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
        public List<Transform>.Enumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal bool Call(string methodName)
        {
            var method = Method(methodName);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }

        /// <summary>Runs the routine to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Method(methodName).Invoke(this, null);
            if (routine.MoveNext()) routines.Add(routine);
        }

        internal void Resume()
        {
            foreach (var routine in routines.ToList())
                if (!(routine.Current is WaitForSeconds wait && wait.until > Time.time) && !routine.MoveNext())
                    routines.Remove(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    /// <summary>The host's part: it runs the scene frame by frame.</summary>
    public static class Engine
    {
        /// <summary>Destroys every object and sets time, PlayerPrefs and GUI back to their start.</summary>
        public static void Reset()
        {
            foreach (var g in GameObject.scene.ToList()) Object.Destroy(g);
            Time.time = 0;
            PlayerPrefs.ints.Clear();
            GUI.color = Color.white;
            GUI.drawn = null;
        }

        /// <summary>Start once before the first Update, then FixedUpdate, Update, coroutines, OnGUI.</summary>
        public static void Step()
        {
            // Each frame here has a fixed deltaTime and one FixedUpdate, whereas Unity runs
            // FixedUpdate on its own timestep.
            Time.time += Time.deltaTime;
            GUI.drawn = null;
            Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
            Each(b => b.Call("FixedUpdate"));
            Each(b => b.Call("Update"));
            Each(b => b.Resume());
            Each(b => b.Call("OnGUI"));
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)MathF.Round(seconds / Time.deltaTime); frames > 0; frames--) Step();
        }

        /// <summary>
        /// Nothing is destroyed here, unlike a Unity level load.
        /// </summary>
        public static void LoadLevel() => Each(b => b.Call("OnLevelWasLoaded"));

        static void Each(Action<MonoBehaviour> action)
        {
            foreach (var b in GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()))
                if (b.gameObject) action(b);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
        public static Vector3 operator *(Vector3 a, float d) => d * a;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + Mathf.Clamp01(t) * (b - a);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static implicit operator Vector4(Color c) => new Vector4 { x = c.r, y = c.g, z = c.b, w = c.a };
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Time
    {
        public static float time, deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    /// <summary>Nothing is rendered: drawn keeps the colour of the last texture drawn this frame.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;
        public static Color? drawn;
        public static void DrawTexture(Rect position, Texture image) => drawn = color;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public enum KeyCode { A }

    /// <summary>No keyboard here: no key is ever down.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live only in memory, whereas Unity saves them.
        /// </summary>
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying never goes back to false in this stub.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
