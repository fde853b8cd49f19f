// Stand-in for Unity's player loop and its services, not the engine: the life cycle, coroutines,
// time, input, the screen, the application, the log, PlayerPrefs and scene loading, with only the
// members that the scripts call. The start drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Unscaled seconds per frame.</summary>
        public const float frameTime = 0.02f;
        static bool loading;

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float wakeAt;
            public int frame;
        }
        static readonly List<Routine> routines = new List<Routine>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static object Call(MonoBehaviour b, string method)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return m?.Invoke(b, null);
        }

        /// <summary>Calls Awake on the object and its active children that have not had it yet.</summary>
        internal static void Awaken(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        /// <summary>Replaces the scene's objects with those that build makes, then wakes them.</summary>
        public static void Load(Action build)
        {
            foreach (GameObject go in GameObject.all.ToList()) go.Destroy();
            routines.Clear();
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) Awaken(go);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            if (Step(r)) routines.Add(r);
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator e = r.stack.Peek();
                if (!e.MoveNext()) { r.stack.Pop(); continue; }
                if (e.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
                r.frame = Time.frameCount;
                r.wakeAt = Time.time + (e.Current is WaitForSeconds w ? w.seconds : 0);
                return true;
            }
            return false;
        }

        /// <summary>One frame: Start where due, Update, then the coroutines that are due, then the scene load asked for.</summary>
        public static void Frame()
        {
            Input.BeginFrame();
            var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
            foreach (MonoBehaviour b in live)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator start) StartCoroutine(b, start);
                }
            foreach (MonoBehaviour b in live)
                if (Runs(b) && b.started) Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < Time.frameCount && Time.time >= r.wakeAt && !Step(r)) routines.Remove(r);
            }
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Time.unscaledTime += frameTime;
            SceneManagement.SceneManager.EndFrame();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always 0.02 times timeScale in this stub, unlike Unity, where deltaTime follows the real
        /// time each frame took; at scale 1 Time.time rises by exactly 0.02 per frame.
        /// </summary>
        public static float deltaTime => EngineLoop.frameTime * timeScale;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub, unlike Unity, which reports the size of the actual
        /// window or display.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Input
    {
        static Vector3? tap;
        static bool down;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 can be down here; Unity also reports buttons 1 and 2, which this stub
        /// always answers false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        /// <summary>A tap at a screen point, seen as the button going down on the next frame only.</summary>
        public static void Tap(Vector3 screenPoint) => tap = screenPoint;

        internal static void BeginFrame()
        {
            down = tap.HasValue;
            if (down) mousePosition = tap.Value;
            tap = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "boardgames");
        public static string streamingAssetsPath = "StreamingAssets";
        public static bool hasQuit;
        /// <summary>Every log line; when nothing listens, lines go to the console.</summary>
        public static event Action<string> logMessageReceived;

        /// <summary>
        /// Settable in this stub, unlike Unity, where persistentDataPath is read-only.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set => dataPath = value;
        }

        internal static void Log(string line)
        {
            if (logMessageReceived != null) logMessageReceived(line);
            else Console.WriteLine(line);
        }

        /// <summary>
        /// Only logs the URL in this stub; Unity opens it with the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Log("Application.OpenURL " + url);

        /// <summary>
        /// Here Quit only sets hasQuit and logs, and frames go on; in Unity it closes the player.
        /// </summary>
        public static void Quit()
        {
            hasQuit = true;
            Log("Application.Quit");
        }
    }

    /// <summary>Kept as key=value lines in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values()
        {
            if (loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values.Clear();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out string v) ? int.Parse(v) : 0;
        public static void SetInt(string key, int value) => Values()[key] = value.ToString();
        public static string GetString(string key) => Values().TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => Values()[key] = value;
        public static void Save() => File.WriteAllLines(FilePath, Values().Select(kv => kv.Key + "=" + kv.Value));
    }

    /// <summary>Reads a file:// or http URL at once.</summary>
    public class WWW : IDisposable
    {
        public byte[] bytes;
        /// <summary>
        /// Reads the whole resource synchronously in the constructor here, unlike Unity's WWW,
        /// which downloads in the background and is read once it is done.
        /// </summary>
        public WWW(string url)
        {
            bytes = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath)
                : new System.Net.Http.HttpClient().GetByteArrayAsync(url).Result;
        }
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes in build order, each with its name and what builds it; the start fills it.</summary>
        public static readonly List<(string name, Action build)> buildSettings = new List<(string, Action)>();
        static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        /// <summary>
        /// A name missing from buildSettings gives -1 here, so nothing loads and nothing is
        /// reported; Unity logs an error for a scene not in the build settings.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = buildSettings.FindIndex(s => s.name == sceneName);

        internal static void EndFrame()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            Application.Log("SceneManager.LoadScene " + buildSettings[index].name);
            EngineLoop.Load(buildSettings[index].build);
        }
    }
}
