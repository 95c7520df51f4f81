// Stand-in for Unity's player services: Debug, Application, Screen, Time, Input (fed by the host
// through Runtime), PlayerPrefs (kept in a file), TextAsset and Resources (placeholder prefabs read
// from text files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        internal static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // Listeners always get an empty stack trace from this path, where Unity passes the
            // call stack.
            Application.RaiseLog(text, string.Empty, type);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public static class Application
    {
        /// <summary>
        /// The host is a player on Linux.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback callback = logMessageReceived;
            if (callback != null)
                callback(condition, stackTrace, type);
        }

        /// <summary>
        /// Asks the host to end.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Runtime.QuitRequested = true;
        }

        /// <summary>
        /// Prints the address; nothing is fetched.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable numbers here, while in Unity width, height and dpi are
        /// read-only and come from the device's display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 420;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Time
    {
        /// <summary>
        /// Real seconds since the previous frame, at most a third of a second, as in Unity.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// This frame's input, as the host gave it through Runtime. The mouse follows the first touch.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        internal static Touch[] _touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return _keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // This reads the same set as GetKeyDown, so a key counts as held only in the frame it
            // was pressed, while Unity's GetKey stays true for as long as the key is down.
            return _keys.Contains(key);
        }

        public static int touchCount
        {
            get { return _touches.Length; }
        }

        public static Touch[] touches
        {
            get { return _touches; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _touches.Length > 0 && _touches[0].phase == TouchPhase.Began;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _touches.Length > 0 && _touches[0].phase == TouchPhase.Ended;
        }

        public static Vector3 mousePosition
        {
            get { return _touches.Length > 0 ? new Vector3(_touches[0].position.x, _touches[0].position.y, 0) : Vector3.zero; }
        }
    }

    /// <summary>
    /// Kept in a file, one "key TAB value" a line, so that values outlive the program.
    /// </summary>
    public static class PlayerPrefs
    {
        static string _filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> _values;

        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                _values = null;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(_filePath))
                        foreach (string line in File.ReadAllLines(_filePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                                _values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            int result;
            if (Values.TryGetValue(key, out value) && int.TryParse(value, out result))
                return result;
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            // Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
            // and writes them on PlayerPrefs.Save or on quitting.
            File.WriteAllLines(_filePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public class TextAsset : Object
    {
        readonly string _text;

        public TextAsset(string text)
        {
            _text = text;
        }

        public string text
        {
            get { return _text; }
        }
    }

    /// <summary>
    /// Reads Resources/PATH.prefab beside the program. A prefab is one line an object, indented two
    /// spaces a level: "name: Component Component".
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file))
                return null;

            List<GameObject> levels = new List<GameObject>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0)
                    continue;
                int level = (line.Length - line.TrimStart(' ').Length) / 2;
                string[] parts = line.Trim().Split(':');
                GameObject go = new GameObject(parts[0].Trim(), false);
                if (parts.Length > 1)
                    foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        go.AddComponent(ComponentType(typeName, file));
                if (level > 0)
                {
                    go.transform._parent = levels[level - 1].transform;
                    levels[level - 1].transform._children.Add(go.transform);
                }
                levels.RemoveRange(level, levels.Count - level);
                levels.Add(go);
            }
            return levels.Count > 0 ? levels[0] : null;
        }

        static Type ComponentType(string name, string file)
        {
            foreach (Type type in typeof(Component).Assembly.GetTypes())
                if (type.Name == name && typeof(Component).IsAssignableFrom(type))
                    return type;
            throw new InvalidDataException(file + ": no component class " + name);
        }
    }
}
