// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ calls, plus
// Engine, which plays frames and builds the scenes registered by the start in example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public struct Vector3 { public float x, y, z; public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; } }
    public struct Quaternion { public float x, y, z, w; }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        /// <summary>
        /// A writable field here; in Unity activeSelf is read-only and is changed through
        /// SetActive.
        /// </summary>
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field that children don't follow when the parent moves, unlike Unity's world
        /// position.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Adds to the new parent but never removes the child from an old parent's list, unlike
        /// Unity's SetParent, which moves it.
        /// </summary>
        public void SetParent(Transform p) { parent = p; p.children.Add(this); }
    }

    /// <summary>
    /// Setting enabled calls nothing here, while Unity calls OnEnable or OnDisable.
    /// </summary>
    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }
        public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Routine { body = routine }); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
    }

    /// <summary>
    /// useGravity starts false here, while a Unity Rigidbody starts with it true.
    /// </summary>
    public class Rigidbody : Component { public bool useGravity; }
    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }
    public class AudioClip { public string name; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Prints "quit" and sets Engine.Quit, which ends Game.Run's loop, instead of closing the
        /// player.
        /// </summary>
        public static void Quit() { Engine.Out.WriteLine("quit"); Engine.Quit = true; }
        public static void OpenURL(string url) { Engine.Out.WriteLine("open: " + url); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory, while Unity saves PlayerPrefs on the device;
        /// Engine.Reset leaves them, and only DeleteAll clears them.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    /// <summary>
    /// The engine's part: the objects of the scene, its frames and coroutines, and scene loading.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.25f;
        public static TextWriter Out = Console.Out;
        public static bool Quit;
        public static string Scene;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static float time;
        static int frame;
        static string pending;

        internal class Routine { public IEnumerator body; public float until; public int frame; }

        public static void Register(string scene, Action build) { builders[scene] = build; }

        /// <summary>Drops the scene and starts the clock again, as a new launch of the game.</summary>
        public static void Reset() { Objects.Clear(); routines.Clear(); Time.timeScale = 1; time = 0; Quit = false; pending = null; Scene = null; }

        public static void Load(string scene)
        {
            Objects.Clear();
            routines.Clear();
            Scene = scene;
            builders[scene]();
        }

        internal static void LoadAtEndOfFrame(string scene)
        {
            if (builders.ContainsKey(scene)) pending = scene;
            else Out.WriteLine("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>Plays one frame; true when a scene was loaded at its end.</summary>
        public static bool Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Behaviours().ToList())
                if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in Behaviours().ToList())
                if (Live(b) && b.started) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && r.until <= time && routines.Remove(r)) Run(r);
            foreach (var b in Behaviours().ToList())
                if (Live(b) && b.started) Send(b, "LateUpdate");
            if (pending == null) return false;
            Load(pending);
            pending = null;
            return true;
        }

        /// <summary>Delivers a message such as OnTriggerEnter to every live behaviour of the object.</summary>
        public static void SendMessage(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                if (Live(b)) Send(b, message, argument);
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>(); }
        static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        public static object Send(MonoBehaviour target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Run(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.frame = frame;
            r.until = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public float fillAmount = 1; public Color color; }
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadAtEndOfFrame(sceneName); }
    }
}
