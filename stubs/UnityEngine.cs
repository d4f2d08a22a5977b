// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, and
// Engine, the small surface through which the host (example/ and tests) builds scenes and runs
// frames. No renderer and no physics run; sounds, particles and screenshots are logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { Engine.toDestroy.Add((GameObject)obj); }

        /// <summary>
        /// Takes only a GameObject here: passing a component throws InvalidCastException, while
        /// Unity keeps that component's object. A kept parent also keeps its children, through
        /// IsKept.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        // An inactive parent hides its children from Find and from frames.
        public readonly GameObject parent;
        internal bool kept, destroyed;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// The parent is fixed here at construction; Unity's GameObject constructor takes component
        /// types instead, and an object gets its parent through its transform.
        /// </summary>
        public GameObject(string name = "New Game Object", GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.Objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (parent == null || parent.activeInHierarchy); } }

        internal bool IsUnder(GameObject root) { return this == root || (parent != null && parent.IsUnder(root)); }
        internal bool IsKept() { return kept || (parent != null && parent.IsKept()); }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            // Only Awake is sent here; this stub never calls OnEnable or OnDisable, which Unity
            // sends on AddComponent and SetActive.
            if (activeInHierarchy) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                foreach (GameObject o in Engine.Objects.Where(o => o.IsUnder(this) && o.activeInHierarchy).ToList())
                    o.components.ForEach(Engine.Awake);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path of parent and child names
        /// joined by slashes.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

        public void SendMessage(string methodName, object value)
        {
            // Calls every component, whether its object is active or not, and does nothing when no
            // component has the method; Unity skips inactive objects and by default logs an error
            // when no receiver is found.
            foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        // Runs to its first yield now, then on the frames: null waits a frame, WaitForSeconds its time.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            // Yielding anything but WaitForSeconds, a nested coroutine included, waits one frame
            // here, where Unity would wait for the nested routine to finish; nothing is returned,
            // unlike Unity's Coroutine.
            if (r.Advance()) Engine.routines.Add(r);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the engine: the scene's objects, frames and scene loads.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>Builds a scene by name; the host sets it.</summary>
        public static Action<string> LoadScene;
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string sceneToLoad;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            float resumeAt;

            internal bool Advance()
            {
                if (!body.MoveNext()) return false;
                WaitForSeconds wait = body.Current as WaitForSeconds;
                resumeAt = Time.time + (wait != null ? wait.seconds : 0.001f);
                return true;
            }

            internal bool Step() { return !owner.gameObject.activeInHierarchy || (Time.time >= resumeAt - 0.0001f && !Advance()); }
        }

        /// <summary>One frame: Start for new active scripts, Update, coroutines, tweens, then destroys and scene loads.</summary>
        public static void Frame()
        {
            Time.deltaTime = 1f / 60;
            Time.time += Time.deltaTime;
            // This frame sends only Start and Update: no FixedUpdate, LateUpdate or OnEnable runs,
            // though Unity calls them.
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Routine r in routines.ToList())
                if (r.Step()) routines.Remove(r);
            DG.Tweening.DOTween.Update(Time.deltaTime);
            foreach (GameObject o in toDestroy.ToList()) Remove(o);
            toDestroy.Clear();
            if (sceneToLoad != null) Load(sceneToLoad);
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
        public static void Load(string scene)
        {
            sceneToLoad = null;
            foreach (GameObject o in Objects.Where(o => !o.IsKept()).ToList()) Remove(o);
            LoadScene(scene);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Remove(GameObject root)
        {
            foreach (GameObject o in Objects.Where(o => o.IsUnder(root)).ToList())
            {
                o.destroyed = true;
                Objects.Remove(o);
                // OnDestroy goes to every component, including those on objects that were never
                // active; Unity sends it only to objects that have been active.
                o.components.ForEach(c => Call(c, "OnDestroy"));
            }
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { if (m != null) m.Invoke(c, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class Transform : Component
    {
        // No hierarchy of transforms: the local values are the world values.
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Unity's order: around z, then x, then y.
        public static Quaternion Euler(Vector3 e)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(e.x * h), sx = Math.Sin(e.x * h), cy = Math.Cos(e.y * h), sy = Math.Sin(e.y * h);
            double cz = Math.Cos(e.z * h), sz = Math.Sin(e.z * h);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }

        public Vector3 eulerAngles
        {
            get
            {
                double n = Math.Sqrt(x * x + y * y + z * z + w * w), qx = x / n, qy = y / n, qz = z / n, qw = w / n;
                double ex = Math.Asin(Math.Clamp(2 * (qw * qx - qy * qz), -1, 1));
                double ey = Math.Atan2(2 * (qx * qz + qw * qy), 1 - 2 * (qx * qx + qy * qy));
                double ez = Math.Atan2(2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color Lerp(Color p, Color q, float t) { return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public enum KeyCode { Mouse0 }

    public static class Input
    {
        /// <summary>Set by the host for the frame of a tap.</summary>
        public static bool tapped;
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 && tapped; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        // Both ends included.
        public static float Range(float min, float max) { return min + (max - min) * generator.Next(16777217) / 16777216f; }
        // The upper end excluded.
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    // In memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) ? (string)v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // The scene is loaded at the end of the frame.
        public static void LoadLevelAsync(string scene) { Engine.sceneToLoad = scene; }
        public static void CaptureScreenshot(string filename) { Debug.Log("Screenshot written to " + filename); }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                GameObject o = Engine.Objects.FirstOrDefault(c => c.tag == "MainCamera" && c.activeInHierarchy);
                return o == null ? null : o.GetComponent<Camera>();
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, since nothing here ends the particles; Unity clears it
        /// when the system stops.
        /// </summary>
        public void Play() { isPlaying = true; Debug.Log("Particles " + name + " play"); }
    }

    public class Renderer : Component
    {
        Material shared;
        public Material material { get { return shared ?? (shared = new Material()); } }
    }

    public class SpriteRenderer : Renderer { }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : name == "_Color" ? Color.white : Color.black; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// A null clip throws NullReferenceException here through clip.name, where Unity plays
        /// nothing.
        /// </summary>
        public void Play() { Debug.Log("Sound " + clip.name); }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public readonly int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        /// <summary>
        /// ReadPixels and Apply do nothing, so the texture keeps only its size and no screen
        /// pixels, unlike Unity.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public enum AndroidActivityIndicatorStyle { Small }

    public static class Handheld
    {
        public static bool spinning;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { spinning = true; Debug.Log("Spinner on"); }
        public static void StopActivityIndicator() { spinning = false; Debug.Log("Spinner off"); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>Whether the pointer is over UI; tests may set it.</summary>
        public bool pointerOverUI;
        public bool IsPointerOverGameObject() { return pointerOverUI; }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add(customEventName);
            Debug.Log("Analytics " + customEventName + ": " + string.Join(", ", eventData.Select(p => p.Key + " " + p.Value)));
        }
    }
}
