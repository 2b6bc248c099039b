// Stand-in for the Unity engine (namespace UnityEngine): objects and components, MonoBehaviour with
// Start, Update, Invoke and coroutines, the frame loop (Engine), Application, PlayerPrefs, Resources
// and the other engine members that the game's scripts call. Nothing is drawn: the state is kept,
// and what a device would show or play is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool destroyed => false;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).persistent = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent, isDestroyed;
        internal override bool destroyed => isDestroyed;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>
        /// Every object gets a RectTransform as its transform here, which GameScene's Place relies
        /// on; in Unity a new GameObject gets a plain Transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<RectTransform>();
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, no OnEnable or OnDisable runs, and with no parents
        /// activeSelf alone decides whether scripts update.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        // Calls the named method, private ones too, on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                var method = Engine.FindMethod(behaviour.GetType(), methodName, 1);
                if (method == null) continue;
                received = true;
                Engine.Safely(() => method.Invoke(behaviour, new[] { value }));
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool destroyed => gameObject.isDestroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// These are fields here, so code may set one coordinate such as localPosition.x, as the
        /// tween shortcuts do; in Unity they are properties and that assignment does not compile.
        /// </summary>
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // Objects have no parents here, so world and local positions are the same.
        public Vector3 position { get => localPosition; set => localPosition = value; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time));

        /// <summary>
        /// The first step runs at once, as in Unity, but this stub also starts a coroutine on an
        /// inactive object, where Unity logs an error and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal int steppedInFrame = -1;
    }

    public sealed class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>The frame loop that the engine runs: one call to Frame is one frame.</summary>
    public static class Engine
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner; internal readonly string method; internal readonly float due;
            internal Invocation(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string pendingScene;

        /// <summary>The objects of the loaded scenes, shown or hidden.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.isDestroyed).ToArray();

        /// <summary>Whether a Start, an Invoke, a coroutine, a tween or a scene load is still to come.</summary>
        public static bool Pending =>
            invokes.Count + coroutines.Count + loads.Count + DG.Tweening.DOTween.tweens.Count > 0 || pendingScene != null
            || behaviours.Any(b => !b.started && Alive(b));

        public static void Frame()
        {
            // Each frame advances time by a fixed 1/targetFrameRate, or 1/30 when none is set,
            // unlike Unity, which measures real elapsed time.
            Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.time += Time.deltaTime;
            Time.frameCount++;
            // The loop calls only Start and Update; Awake and OnEnable, which Unity calls as a
            // script is added or enabled, never run.
            foreach (var b in behaviours.ToArray())
                if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.ToArray())
                if (b.started && Alive(b)) Call(b, "Update");
            DG.Tweening.DOTween.Tick(Time.deltaTime);
            foreach (var due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed) Call(due.owner, due.method);
            }
            foreach (var c in coroutines.ToArray())
                if (!(c.waitingFor is WaitForEndOfFrame) && c.steppedInFrame < Time.frameCount
                    && (!(c.waitingFor is AsyncOperation op) || op.isDone)) Step(c);
            foreach (var c in coroutines.ToArray())
                if (c.waitingFor is WaitForEndOfFrame) Step(c);
            foreach (var op in loads)
            {
                // Progress rises a fixed 0.1 a frame, not with real loading, and the scene loads
                // as soon as progress reaches 0.9.
                op.progress = Math.Min(0.9f, op.progress + 0.1f);
                if (op.progress >= 0.9f) pendingScene = op.sceneName;
            }
            if (pendingScene != null) LoadPendingScene();
        }

        /// <summary>Runs frames, at least one, until nothing is pending or the cap is reached.</summary>
        public static int RunUntilIdle(int maxFrames = 5000)
        {
            int frames = 0;
            do { Frame(); frames++; } while (Pending && frames < maxFrames);
            return frames;
        }

        /// <summary>Ends everything: no objects, no time passed, nothing pending.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.isDestroyed = true;
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); loads.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            pendingScene = null;
            Time.time = 0; Time.frameCount = 0;
            SceneManager.activeScene = "";
            Application.openedURLs.Clear();
            AdfurikunUtility.instance = new AdfurikunUtility();
        }

        static void LoadPendingScene()
        {
            string scene = pendingScene;
            pendingScene = null;
            foreach (var o in objects.Where(o => !o.persistent)) o.isDestroyed = true;
            objects.RemoveAll(o => o.isDestroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            DG.Tweening.DOTween.tweens.RemoveAll(t => t.target.destroyed);
            foreach (var op in loads.Where(op => op.sceneName == scene)) { op.progress = 1f; op.isDone = true; }
            loads.RemoveAll(op => op.isDone);
            SceneManager.Loaded(scene);
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeSelf;

        internal static void Step(Coroutine c)
        {
            c.steppedInFrame = Time.frameCount;
            bool more = false;
            if (!c.owner.destroyed) Safely(() => more = c.routine.MoveNext());
            if (!more) { coroutines.Remove(c); return; }
            c.waitingFor = c.routine.Current;
            if (!coroutines.Contains(c)) coroutines.Add(c);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                if (method != null) return method;
            }
            return null;
        }

        static void Call(MonoBehaviour b, string name)
        {
            var method = FindMethod(b.GetType(), name, 0);
            if (method != null) Safely(() => method.Invoke(b, null));
            else if (name != "Start" && name != "Update") Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
        }

        // As in the engine, an exception in a script is logged and the frame goes on.
        internal static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum SystemLanguage { English, Japanese, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>The device's settings; the start and the tests may change them.</summary>
    public static class Application
    {
        static string cachePath, streamingPath;
        /// <summary>
        /// Settable here; in Unity it is read-only and reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor =>
            platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
        public static SystemLanguage systemLanguage { get; set; } = LanguageOf(Environment.GetEnvironmentVariable("LANG"));
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static string temporaryCachePath
        {
            get => Folder(cachePath ??= Path.Combine(Path.GetTempPath(), "escape-game-cache"));
            set => cachePath = value;
        }
        public static string streamingAssetsPath
        {
            get => Folder(streamingPath ??= Path.Combine(AppContext.BaseDirectory, "StreamingAssets"));
            set => streamingPath = value;
        }
        /// <summary>Every URL asked for, in order; nothing is opened.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("open URL: " + url);
        }

        static string Folder(string path) { Directory.CreateDirectory(path); return path; }

        static SystemLanguage LanguageOf(string lang) =>
            lang == null ? SystemLanguage.Unknown
            : lang.StartsWith("ja") ? SystemLanguage.Japanese
            : lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
    }

    /// <summary>Saved values, kept in a JSON file: FilePath, beside the program unless set.</summary>
    public static class PlayerPrefs
    {
        static string filePath;
        static Dictionary<string, string[]> values;   // key: { type, value }

        public static string FilePath
        {
            get => filePath ??= Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
            set { filePath = value; values = null; }
        }

        static Dictionary<string, string[]> Values =>
            values ??= File.Exists(FilePath) && new FileInfo(FilePath).Length > 0
                ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string[]>();

        static string Get(string key, string type) => Values.TryGetValue(key, out var v) && v[0] == type ? v[1] : null;
        static void Set(string key, string type, string value) => Values[key] = new[] { type, value };

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "int") is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, "float") is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "string") ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "string", value);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    /// <summary>Loads what lies in the Resources folder beside the program.</summary>
    public static class Resources
    {
        static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Only PNG files load, and always as a Texture2D; Unity's Load returns any asset type
            // found at the path.
            if (file == null || !file.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) return null;
            return new Texture2D(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }

        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Path.Combine(Folder, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f))))
                .Where(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// Finishes at once and frees nothing; Unity's call runs asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { progress = 1f, isDone = true };
    }

    public class Texture2D : Object
    {
        readonly byte[] png;
        public Texture2D(byte[] png) { this.png = png; }

        /// <summary>
        /// Returns a copy of the bytes read from the file rather than encoding the texture's
        /// pixels, as Unity does.
        /// </summary>
        public byte[] EncodeToPNG() => (byte[])png.Clone();
    }

    public class Sprite : Object
    {
        public readonly int width, height;
        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create; here a sprite
        /// is only a name and a size.
        /// </summary>
        public Sprite(string name, int width = 0, int height = 0) { this.name = name; this.width = width; this.height = height; }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Unity makes clips with AudioClip.Create or from assets; here a clip is only a name.
        /// </summary>
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        bool playing, paused;
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying => playing && !paused;

        /// <summary>
        /// isPlaying stays true until Stop or Pause, since, unlike Unity, a clip never reaches its
        /// end.
        /// </summary>
        public void Play()
        {
            playing = true; paused = false;
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name) + " at volume " + volume.ToString(CultureInfo.InvariantCulture));
        }
        public void Stop() { playing = false; Console.WriteLine("sound stopped: " + clip?.name); }
        public void Pause() { paused = true; Console.WriteLine("sound paused: " + clip?.name); }
        public void UnPause() { paused = false; Console.WriteLine("sound resumed: " + clip?.name); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes that a test may change; Unity's are read-only and give the actual screen.
        /// </summary>
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 1136;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }
}
