// The engine's plain stand-in: the frame loop, scene loading, time, input, GUI records, picking,
// saved settings and the log. No drawing, physics solver or sound output; host/ gives the frames,
// the scenes and the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host calls: one frame, a scene load, and the objects of the loaded scene.</summary>
    public static class Engine
    {
        public const float step = 1 / 60f;
        public static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Starts a new session: no scene, time at zero, no input.</summary>
        public static void Reset()
        {
            scene.Clear();
            doomed.Clear();
            fixedTime = 0;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
            Input.horizontal = 0;
            Input.acceleration = new Vector3(0, 0, 0);
            Input.touches = new Touch[0];
            GUI.drawn.Clear();
            Application.loadedLevelName = null;
            Application.pending = null;
            Application.quit = false;
        }

        static List<MonoBehaviour> Behaviours(bool started) =>
            scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.started == started).ToList();

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.enabled) Call(b, message);
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += step;
            for (List<MonoBehaviour> fresh; (fresh = Behaviours(false)).Count > 0;)
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    // Start is called on every new behaviour, enabled or not, unlike Unity, which
                    // calls it only on enabled ones.
                    Call(b, "Start");
                }
            Broadcast("Update");
            foreach (MonoBehaviour b in Behaviours(true))
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!c.done && !b.gone && c.Ready) c.Step();
            foreach (MonoBehaviour b in Behaviours(true)) b.coroutines.RemoveAll(c => c.done);
            // FixedUpdate runs here after Update and the coroutines, whereas Unity runs a frame's
            // FixedUpdate steps before Update.
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                Broadcast("FixedUpdate");
            Broadcast("LateUpdate");
            GUI.drawn.Clear();
            Broadcast("OnGUI");
            foreach (Object o in doomed) Remove(o);
            doomed.Clear();
            if (Application.pending != null) Load(Application.pending);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                scene.Remove(go);
                foreach (Transform child in go.transform.children) Remove(child.gameObject);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// Replaces the scene with the one that Application.builder makes; every scene but the first
        /// gets OnLevelWasLoaded before Start.
        /// </summary>
        public static void Load(string name)
        {
            bool first = Application.loadedLevelName == null;
            Application.pending = null;
            foreach (GameObject o in scene.ToList()) Remove(o);
            Application.loadedLevelName = name;
            Application.loadedLevel = Array.IndexOf(Application.levels, name);
            Application.builder(name);
            if (!first)
                foreach (MonoBehaviour b in Behaviours(false)) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
        }

        /// <summary>Calls the message on every behaviour of the object that has it, private or public.</summary>
        public static void Send(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, args);
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
                methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method whose parameter count differs from the arguments is skipped, unlike Unity,
            // which also calls an OnCollisionEnter declared without a parameter.
            if (m == null || m.GetParameters().Length != args.Length) return;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static void Report(Exception e)
        {
            string where = e.StackTrace?.Split('\n')[0].Trim();
            Console.WriteLine($"{e.GetType().Name}: {e.Message} {where}");
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
        public static float realtimeSinceStartup;
    }

    public enum KeyCode { Tab, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Holds what the host sets for the current frame.</summary>
    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static HashSet<string> buttonsDown = new HashSet<string>();
        public static float horizontal;
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768, where Unity reports the actual screen or window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public struct Ray
    {
        /// <summary>Looks along +z from origin.</summary>
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Finds the nearest enabled collider in front of the ray whose box (position ± scale/2 in
        /// x and y) holds the ray's point.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            GameObject found = Engine.scene
                .Where(o => o.collider != null && o.collider.enabled && o.transform.position.z > ray.origin.z)
                .Where(o => Math.Abs(o.transform.position.x - ray.origin.x) <= Math.Abs(o.transform.localScale.x) / 2
                         && Math.Abs(o.transform.position.y - ray.origin.y) <= Math.Abs(o.transform.localScale.y) / 2)
                .OrderBy(o => o.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = found?.transform };
            return found != null;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    /// <summary>Records what the current frame's OnGUI drew, for the host to show.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static GUISkin skin = new GUISkin { name = "default" };
        public static List<string> drawn = new List<string>();

        public static void Label(Rect position, string text) => drawn.Add($"label \"{text}\" at {position} in {skin?.name}");

        /// <summary>
        /// The style is ignored and the record names GUI.skin instead, unlike Unity, which draws
        /// with the given style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

        public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {image?.name} at {position}");
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static int loadedLevel;
        /// <summary>The scenes' names in build order, so that an index names a scene.</summary>
        public static string[] levels = new string[0];
        /// <summary>Builds the scene of that name; the host registers it.</summary>
        public static Action<string> builder;
        public static bool quit;
        internal static string pending;

        public static void LoadLevel(string name) => pending = name;
        public static void LoadLevel(int index) => pending = levels[index];
        public static void Quit() => quit = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    /// <summary>Keeps the values in a plain text file of key=value lines.</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, int> Read() => !File.Exists(path) ? new Dictionary<string, int>()
            : File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            // The file is rewritten on every call, unlike Unity, which keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
