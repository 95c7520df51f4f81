// Stand-in for Unity's immediate-mode GUI: controls draw their text into the frame's screen text
// (Runtime.ScreenText), buttons and text fields answer the host's input of that frame. Gizmos is
// a renderer stand-in and draws nothing.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleCenter = 4,
    }

    public enum EventType
    {
        KeyDown = 4,
        Repaint = 7,
    }

    public class Event
    {
        public EventType type = EventType.Repaint;
        public char character;

        public static Event current { get; internal set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment = TextAnchor.UpperLeft;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    /// <summary>
    /// A size for the layout, which the stand-in does not lay out.
    /// </summary>
    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color contentColor = Color.white;
        public static GUISkin skin = new GUISkin();

        internal static string _nextControlName;
        internal static string _focusedControl = string.Empty;
        internal static string _lastTextField = string.Empty;

        public static void Label(Rect position, string text)
        {
            GUILayout.Label(text);
        }

        public static void SetNextControlName(string name)
        {
            _nextControlName = name;
        }

        public static string GetNameOfFocusedControl()
        {
            return _focusedControl;
        }

        public static void FocusControl(string name)
        {
            _focusedControl = name;
        }
    }

    public static class GUILayout
    {
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
        {
            Runtime.Draw("== " + text + " ==");
            func(id);
            return screenRect;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        /// <summary>
        /// A label of another colour than white shows its colour first.
        /// </summary>
        public static void Label(string text, params GUILayoutOption[] options)
        {
            Color c = GUI.contentColor;
            bool white = c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1;
            Runtime.Draw(white ? text : c + " " + text);
        }

        /// <summary>
        /// Text the host typed in this frame goes into this field, which took the focus under the
        /// name given to it by GUI.SetNextControlName.
        /// </summary>
        public static string TextField(string text, params GUILayoutOption[] options)
        {
            GUI._lastTextField = GUI._nextControlName ?? string.Empty;
            GUI._nextControlName = null;
            if (Runtime._typed != null)
            {
                text += Runtime._typed;
                Runtime._typed = null;
            }
            Runtime.Draw("text field: " + text);
            return text;
        }

        /// <summary>
        /// True in the frame in which the host pressed the button of this caption.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Runtime.Draw("[" + text + "]");
            return Runtime._pressedButtons.Contains(text);
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }

    public static class Gizmos
    {
        public static Matrix4x4 matrix;
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}
