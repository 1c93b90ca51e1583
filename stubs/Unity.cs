// Stand-in for the Unity engine and its UI module: not the engine, only the types the game's
// scripts use and their life cycle, run frame by frame by Engine.Run. Nothing is drawn; renderer
// and asset types only hold values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Copies only the name, with "(Clone)" added, and the position; Unity clones every
        /// component and child and applies the rotation too.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Takes effect at once and sends no OnDestroy, where Unity waits until the end of the
        /// frame and calls OnDestroy; the SetActive(false) below does send OnDisable to the
        /// subtree's scripts.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.SetActive(false);
                go.transform.SetParent(null);
                foreach (GameObject g in go.Subtree())
                {
                    GameObject.All.Remove(g);
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                }
            }
            o.destroyed = true;
        }

        public static void DestroyImmediate(Object o) => Destroy(o);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> All = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            All.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => Engine.Change(this, () => active = value);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c as MonoBehaviour);
            return c;
        }

        /// <summary>The first object so named that is active in hierarchy, as Unity finds it.</summary>
        public static GameObject Find(string name) => All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A method that no script has is skipped silently, where Unity's SendMessage logs a
        /// no-receiver error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
        }

        internal IEnumerable<GameObject> Subtree() =>
            new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Subtree()));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable as in Unity, though Engine
        /// does skip disabled scripts' messages.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awake, on, started;
        List<Routine> routines = new List<Routine>();

        class Routine
        {
            public IEnumerator body;
            public string name;
            public int frame;
            public float until;
        }

        /// <summary>Calls a message method by name, private or public, as Unity does.</summary>
        internal object Call(string name, params object[] args)
        {
            if (!methods.TryGetValue((GetType(), name), out MethodInfo m))
                methods[(GetType(), name)] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            // DoNotWrapExceptions lets a script's exception end the whole run through Engine.Run
            // and Command, where Unity logs it and goes on with the next script.
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName) => Begin((IEnumerator)Call(methodName), methodName);
        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        Coroutine Begin(IEnumerator body, string name)
        {
            Routine r = new Routine { body = body, name = name };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        void Step(Routine r)
        {
            r.frame = Engine.frame;
            if (!r.body.MoveNext()) routines.Remove(r);
            else r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal void StepRoutines()
        {
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < Engine.frame && Time.time >= r.until - 1e-4f) Step(r);
        }

        internal void Sleep()
        {
            routines.Clear();
            if (on)
            {
                on = false;
                Call("OnDisable");
            }
        }
    }

    /// <summary>Runs the game's scripts as the engine would.</summary>
    public static class Engine
    {
        public const float FrameLength = 0.02f;
        internal static int frame;

        /// <summary>Runs the game for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (float t = FrameLength / 2; t < seconds; t += FrameLength) Frame();
        }

        /// <summary>Destroys every object, so that a scene can be built anew.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.All.Where(g => g.transform.parent == null).ToArray()) Object.Destroy(g);
            Time.time = 0;
            Time.timeScale = 1;
            Input.mousePosition = Vector3.zero;
        }

        static void Frame()
        {
            frame++;
            Time.unscaledDeltaTime = FrameLength;
            Time.deltaTime = FrameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
            // Runs once every frame even when timeScale is 0, where Unity runs FixedUpdate per
            // 0.02 s of scaled time and so not at all while paused.
            Each(b => b.Call("FixedUpdate"));
            // No LateUpdate is sent.
            Each(b => b.Call("Update"));
            Each(b => b.StepRoutines());
            Each(b => { if (b.GetComponent<Camera>() != null) b.Call("OnRenderImage", new RenderTexture(), new RenderTexture()); });
            Input.keys.Clear();
        }

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (MonoBehaviour b in GameObject.All.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray())
                if (b.on && b.enabled) message(b);
        }

        /// <summary>Makes a change to the hierarchy, then wakes, enables or disables what it reached, parents first.</summary>
        internal static void Change(GameObject root, Action change)
        {
            GameObject[] tree = root.Subtree().ToArray();
            change();
            foreach (GameObject g in tree)
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                    if (g.activeInHierarchy) Wake(b);
                    else b.Sleep();
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b == null || b.destroyed) return;
            if (!b.awake)
            {
                b.awake = true;
                b.Call("Awake");
            }
            if (b.enabled && !b.on && b.gameObject.activeInHierarchy)
            {
                b.on = true;
                b.Call("OnEnable");
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition, eulerAngles;
        public Vector3 localScale = Vector3.one;

        /// <summary>The parent's position plus localPosition; a parent's rotation and scale are not applied.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            Engine.Change(gameObject, () =>
            {
                parent?.children.Remove(this);
                parent = p;
                p?.children.Add(this);
            });
            position = world;
        }

        /// <summary>
        /// A root object throws here, having no parent, where Unity moves it among the scene's
        /// roots.
        /// </summary>
        public void SetAsLastSibling()
        {
            parent.children.Remove(this);
            parent.children.Add(this);
        }

        /// <summary>
        /// Gives 0 for every root object, where Unity gives its place among the roots.
        /// </summary>
        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);
        /// <summary>
        /// Adds to localPosition without any rotation, where Unity's Translate moves along the
        /// object's own axes by default.
        /// </summary>
        public void Translate(Vector3 translation) => localPosition += translation;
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
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        /// <summary>
        /// Math.Clamp throws when min is above max; Unity's Mathf.Clamp does not.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// Never returns max itself, which Unity's float Range can.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum KeyCode { Escape }

    public enum HideFlags { None, HideAndDontSave }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, timeScale = 1;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>Holds the key down until the end of the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting and does not end the process; Program's loop stops on that event.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed true whatever the hardware, as is Shader.isSupported.
        /// </summary>
        public static bool supportsImageEffects => true;
    }

    /// <summary>Kept in a plain text file in the working folder, so that progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        /// <summary>
        /// Writes the file at every change, where Unity saves on quit or on PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public class Camera : Behaviour { }

    public class RenderTexture : Object { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        public bool isSupported => true;
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = Color.white;
        /// <summary>
        /// The shader is ignored; color and floats are only stored.
        /// </summary>
        public Material(Shader shader) { }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat = null) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag: no particles are made and isPlaying never turns false, where Unity
        /// stops a non-looping system.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    /// <summary>The art is missing: every load gives a blank placeholder of that name.</summary>
    public static class Resources
    {
        /// <summary>
        /// Unlike Unity, which gives null for a path with no asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class HideInInspector : Attribute { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
