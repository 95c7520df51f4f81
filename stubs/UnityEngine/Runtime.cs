// The stand-in engine's player loop, which the host drives: the scene's root objects, Unity's
// messages looked up by name, the frame step (Start, FixedUpdate, physics, Update, coroutines,
// OnGUI), the input for the next frame, and the screen text that OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        static readonly Stopwatch _clock = Stopwatch.StartNew();
        static double _lastFrame = -1;

        static HashSet<KeyCode> _nextKeys = new HashSet<KeyCode>();
        static string _nextTyped;
        static List<string> _nextButtons = new List<string>();
        static readonly Queue<Touch[]> _touchFrames = new Queue<Touch[]>();
        internal static string _typed;
        internal static List<string> _pressedButtons = new List<string>();
        static List<string> _drawing = new List<string>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// What OnGUI drew in the last frame, a line a control.
        /// </summary>
        public static IReadOnlyList<string> ScreenText { get; private set; } = new List<string>();

        /// <summary>
        /// Destroys the scene and forgets the pending input, for a new scene.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Roots.ToArray())
                go.Destroy();
            _coroutines.Clear();
            Physics.Reset();
            _nextKeys.Clear();
            _nextTyped = null;
            _nextButtons.Clear();
            _touchFrames.Clear();
            ScreenText = new List<string>();
            GUI._focusedControl = string.Empty;
            QuitRequested = false;
            _lastFrame = -1;
        }

        public static void Frame()
        {
            double now = _clock.Elapsed.TotalSeconds;
            Time.deltaTime = _lastFrame < 0 ? 0.02f : (float)Math.Min(now - _lastFrame, 1 / 3.0);
            _lastFrame = now;
            TakeInput();

            Each(null);
            Each("FixedUpdate");
            Physics.Step(Time.deltaTime);
            Each("Update");
            foreach (Coroutine coroutine in _coroutines.ToArray())
                if (_coroutines.Contains(coroutine) && now >= coroutine._resumeAt && !Advance(coroutine, now))
                    _coroutines.Remove(coroutine);
            _drawing = new List<string>();
            Each("OnGUI");
            ScreenText = _drawing;
        }

        // ---------------------------------------------------------------- input for the next frame

        public static void PressKey(KeyCode key)
        {
            _nextKeys.Add(key);
        }

        /// <summary>
        /// The user clicks into the last text field drawn and types TEXT; a space typed is also the
        /// Space key going down.
        /// </summary>
        public static void Type(string text)
        {
            _nextTyped += text;
            if (text.Contains(' '))
                _nextKeys.Add(KeyCode.Space);
        }

        public static void PressButton(string caption)
        {
            _nextButtons.Add(caption);
        }

        /// <summary>
        /// One finger in one frame; each call is the next frame's touch.
        /// </summary>
        public static void QueueTouch(TouchPhase phase, Vector2 position)
        {
            _touchFrames.Enqueue(new Touch[] { new Touch { phase = phase, position = position } });
        }

        /// <summary>
        /// Sends a message such as OnApplicationFocus to every active behaviour.
        /// </summary>
        public static void SendToAll(string message, object value)
        {
            foreach (Behaviour behaviour in ActiveBehaviours())
                Send(behaviour, message, value);
        }

        static void TakeInput()
        {
            Input._keys = _nextKeys;
            _nextKeys = new HashSet<KeyCode>();
            _typed = _nextTyped;
            _nextTyped = null;
            if (_typed != null)
                GUI._focusedControl = GUI._lastTextField;
            _pressedButtons = _nextButtons;
            _nextButtons = new List<string>();
            Input._touches = _touchFrames.Count > 0 ? _touchFrames.Dequeue() : new Touch[0];

            Event current = new Event();
            foreach (KeyCode key in Input._keys)
            {
                current.type = EventType.KeyDown;
                current.character = key == KeyCode.Return ? '\n' : (char)key;
            }
            Event.current = current;
        }

        internal static void Draw(string text)
        {
            _drawing.Add(text);
        }

        // ---------------------------------------------------------------- scene and messages

        internal static List<GameObject> ActiveObjects()
        {
            List<GameObject> active = new List<GameObject>();
            foreach (GameObject root in Roots.ToArray())
                if (root._activeSelf)
                    CollectActive(root, active);
            return active;
        }

        static void CollectActive(GameObject go, List<GameObject> active)
        {
            active.Add(go);
            foreach (Transform child in go.transform._children)
                if (child.gameObject._activeSelf)
                    CollectActive(child.gameObject, active);
        }

        static List<Behaviour> ActiveBehaviours()
        {
            List<Behaviour> behaviours = new List<Behaviour>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component component in go._components)
                    if (component is Behaviour && ((Behaviour)component)._enabled)
                        behaviours.Add((Behaviour)component);
            return behaviours;
        }

        /// <summary>
        /// Start before a behaviour's first frame, then the message, for each behaviour that is
        /// still enabled on an active object when its turn comes.
        /// </summary>
        static void Each(string message)
        {
            foreach (Behaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour._enabled || !behaviour.gameObject.activeInHierarchy)
                    continue;
                if (!behaviour._started)
                {
                    behaviour._started = true;
                    Send(behaviour, "Start");
                }
                if (message != null && behaviour._enabled && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, message);
            }
        }

        /// <summary>
        /// Calls the method of that name on the behaviour's class or its base classes, private
        /// ones included. An exception is logged, as Unity does, and the frame goes on.
        /// </summary>
        internal static void Send(Behaviour behaviour, string message, object value = null)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), message);
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        static void LogException(Exception e)
        {
            Debug.Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, LogType.Exception);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (_methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (method.Name == name && !method.IsAbstract && method.GetParameters().Length <= 1)
                    {
                        found = method;
                        break;
                    }
            _methods[key] = found;
            return found;
        }

        /// <summary>
        /// Awake the first time, then OnEnable if the behaviour is enabled.
        /// </summary>
        internal static void Wake(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour == null)
                return;
            if (!behaviour._awoken)
            {
                behaviour._awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour._enabled && behaviour.gameObject.activeInHierarchy)
                Send(behaviour, "OnEnable");
        }

        /// <summary>
        /// When an object becomes active or inactive in the hierarchy, its behaviours and those of
        /// its active children wake, or get OnDisable and lose their coroutines.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active == wasActive)
                return;
            List<GameObject> changed = new List<GameObject>();
            changed.Add(go);
            for (int i = 0; i < changed.Count; ++i)
                foreach (Transform child in changed[i].transform._children)
                    if (child.gameObject._activeSelf)
                        changed.Add(child.gameObject);

            foreach (GameObject each in changed)
                foreach (Component component in each._components.ToArray())
                {
                    Behaviour behaviour = component as Behaviour;
                    if (active)
                        Wake(component);
                    else if (behaviour != null)
                    {
                        if (behaviour._awoken && behaviour._enabled)
                            Send(behaviour, "OnDisable");
                        StopCoroutines(behaviour);
                    }
                }
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { _owner = owner, _routine = routine };
            if (Advance(coroutine, _clock.Elapsed.TotalSeconds))
                _coroutines.Add(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            _coroutines.RemoveAll(coroutine => coroutine._owner == owner);
        }

        /// <summary>
        /// Runs the routine to its next yield; false once it has ended.
        /// </summary>
        static bool Advance(Coroutine coroutine, double now)
        {
            try
            {
                if (!coroutine._routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            WaitForSeconds wait = coroutine._routine.Current as WaitForSeconds;
            coroutine._resumeAt = wait != null ? now + wait._seconds : 0;
            return true;
        }
    }
}
