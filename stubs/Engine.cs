// Stand-in for the rest of the Unity engine API the game's scripts call: time, saved settings,
// logging, resources, audio, camera, screen, input, physics, application, HTTP download
// (WWW, over HttpClient) and the Android bridge (AndroidJavaClass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is the fixed StandIn.FrameLength times timeScale, unlike Unity, where it is
        /// the measured duration of the last frame.
        /// </summary>
        public static float deltaTime { get { return StandIn.FrameLength * timeScale; } }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity's PlayerPrefs, which persist
        /// between runs.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("Log: " + message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Files under StandIn.ResourcesFolder: .prefab is a blank placeholder, .csv/.txt a TextAsset,
    // .wav/.ogg an AudioClip. Each asset loads once.
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (StandIn.assets.TryGetValue(path, out Object asset)) return asset;
            string dir = Path.GetDirectoryName(Path.Combine(StandIn.ResourcesFolder, path));
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                switch (Path.GetExtension(file))
                {
                    case ".prefab": asset = new GameObject(name, false) { placeholder = true }; break;
                    case ".csv":
                    case ".txt": asset = new TextAsset(File.ReadAllText(file)) { name = name }; break;
                    case ".wav":
                    case ".ogg": asset = new AudioClip { name = name }; break;
                    default: continue;
                }
                return StandIn.assets[path] = asset;
            }
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            List<Object> list = new List<Object>();
            string dir = Path.Combine(StandIn.ResourcesFolder, path);
            if (!Directory.Exists(dir)) return list.ToArray();
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                Object asset = Load(path + "/" + Path.GetFileNameWithoutExtension(file));
                if (asset != null && !list.Contains(asset)) list.Add(asset);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which frees unreferenced assets.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying;

        /// <summary>
        /// Play only sets isPlaying, and nothing here sets it back to false, unlike Unity, which
        /// plays the clip and clears isPlaying when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in StandIn.objects)
                {
                    Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.Peek<Camera>() : null;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // An orthographic camera: the screen's height spans twice orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 o = transform.position;
            return new Vector3(o.x + (p.x - Screen.width / 2f) * unit, o.y + (p.y - Screen.height / 2f) * unit, o.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1)); }
    }

    public static class Screen
    {
        public static int width { get { return StandIn.ScreenWidth; } }
        public static int height { get { return StandIn.ScreenHeight; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    /// <summary>
    /// Only None and Escape exist here, unlike Unity's full KeyCode enum.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount { get { return StandIn.touches.Length; } }
        public static Touch GetTouch(int index) { return StandIn.touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && StandIn.mouseDown; }
        public static Vector3 mousePosition { get { return StandIn.mousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return StandIn.key == key; }
    }

    public class Collider : Behaviour { }

    // The box is centred on the object's world position and scaled by its lossyScale.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Holds(Vector3 p, float halfX = 0, float halfY = 0)
        {
            Vector3 o = transform.position, s = transform.lossyScale;
            return Math.Abs(p.x - o.x) <= Math.Abs(size.x * s.x) / 2 + halfX && Math.Abs(p.y - o.y) <= Math.Abs(size.y * s.y) / 2 + halfY;
        }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 s = other.transform.lossyScale;
            return Holds(other.transform.position, Math.Abs(other.size.x * s.x) / 2, Math.Abs(other.size.y * s.y) / 2);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            foreach (BoxCollider box in StandIn.Boxes())
            {
                // A hit needs only the ray's origin to lie inside a box, and the direction is
                // ignored, unlike Unity, which casts along the ray and returns the nearest hit.
                if (box.Holds(ray.origin))
                {
                    hit = new RaycastHit { transform = box.transform };
                    return true;
                }
            }
            hit = default(RaycastHit);
            return false;
        }
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public static class Application
    {
        /// <summary>
        /// Always reports Android, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void LoadLevel(string name)
        {
            StandIn.Later(() =>
            {
                foreach (GameObject go in StandIn.objects.ToArray())
                    if (go.transform.parent == null && !go.keep) StandIn.Kill(go);
                if (StandIn.LoadScene != null) StandIn.LoadScene(name);
            });
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> download;

        public WWW(string url) { download = client.GetStringAsync(url); }

        public bool isDone { get { return download.IsCompleted; } }
        public string text { get { return download.IsCompletedSuccessfully ? download.Result : ""; } }
        public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }

        // A frame lasts at most its length in real time while a download is pending.
        internal void Wait() { ((IAsyncResult)download).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(StandIn.FrameLength)); }
    }

    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    // Reaches the stand-in Java classes of this assembly by their full name.
    public class AndroidJavaClass : IDisposable
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            // Looks up a .NET type of this assembly by name instead of a Java class, unlike Unity,
            // which goes through JNI.
            type = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (type == null) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
        public void Dispose() { }

        object Invoke(string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
            if (method == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
