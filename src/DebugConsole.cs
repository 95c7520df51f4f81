/*
 * Draws an IMGUI window that lists log messages, each in a colour set by its log type, with a text
 * field and X, Clear ALL and Enter buttons. HandleLog is attached in OnEnable and removed in
 * OnDisable, so messages logged while the component is disabled are never captured. Update
 * switches _show from the key press. OnGUI draws nothing while _show is false, and otherwise runs
 * ConsoleWindow through GUILayout.Window. A line sent from the field by Enter or the button is
 * passed to Debug.Log, which brings it back into the list through HandleLog.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On-screen log viewer toggled with Space, unless Space goes into its focused input field. While
/// enabled it keeps every Unity log message, and the list only shrinks through Clear ALL.
/// </summary>
public class DebugConsole : MonoBehaviour {

	/// <summary>
	/// stackTrace is stored, but ConsoleWindow draws only message and the colour for type.
	/// </summary>
	private struct Log{
		public string message;
		public string stackTrace;
		public LogType type;
	}

	KeyCode toggleKey = KeyCode.Space;
	List<Log> _logs = new List<Log>();
	Vector2 _scrollPosition;
	const string INPUT_FOCUS_NAME = "DebugConsole/MainWindow/Mode.Log/inputString";
	string _inputString = string.Empty;
	string _oldInputString = string.Empty;
	/// <summary>
	/// There is a key for each of the five LogType values, so the lookup in ConsoleWindow always
	/// finds a colour.
	/// </summary>
	static readonly Dictionary<LogType, Color> logTypeColors = new Dictionary<LogType, Color>(){
		{LogType.Assert,Color.white},
		{LogType.Error,Color.red},
		{LogType.Exception,Color.red},
		{LogType.Log,Color.white},
		{LogType.Warning,Color.yellow},
	};

	const string WINDOW_NAME = "Debug Console";
	const int WINDOW_MARGIN = 20;
	const int WINDOW_ID = -10000;
	/// <summary>
	/// The size is taken from Screen when the component is created, so a later resolution change
	/// does not resize the window.
	/// </summary>
	Rect windowRect = new Rect(WINDOW_MARGIN, WINDOW_MARGIN, Screen.width - (WINDOW_MARGIN * 2), Screen.height - (WINDOW_MARGIN * 2));
	bool _show = false;
	bool _inputDirty = false;
	int _autoFocusInput = 0;

	void OnEnable(){
		Application.logMessageReceived += HandleLog;
	}

	void OnDisable(){
		Application.logMessageReceived -= HandleLog;
	}

	void Update(){
		// The toggle is ignored while the console is shown and its text field has focus, so typing
		// a space does not close the console.
		if(Input.GetKeyDown(toggleKey) && !(_show && GUI.GetNameOfFocusedControl() == INPUT_FOCUS_NAME)){
			_show = !_show;
		}
	}

	void OnGUI(){
		if(!_show)
			return;
		windowRect = GUILayout.Window(WINDOW_ID, windowRect, ConsoleWindow, WINDOW_NAME);

		// A KeyDown carrying '\n' while the field has focus sends the line, the same way the Enter
		// button does.
		if(GUI.GetNameOfFocusedControl() == INPUT_FOCUS_NAME && Event.current.type == EventType.KeyDown && Event.current.character == '\n'){
			HandleInputString(_inputString);
			_inputString = string.Empty;
		}

		if(_inputDirty)
			_inputDirty = false;
	}

	void ConsoleWindow(int windowID){

		GUILayout.BeginHorizontal();

		_scrollPosition = GUILayout.BeginScrollView(_scrollPosition);

		// Iterate through the recorded logs.
		for (int i = 0; i < _logs.Count; i++)
		{
			var log = _logs[i];
			// contentColor is not reset after the loop, so the controls drawn later in this window
			// take the colour of the last log entry.
			GUI.contentColor = logTypeColors[log.type];
			GUILayout.Label(log.message);
		}

		GUILayout.EndScrollView();

		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();

		{
			// This must come right before TextField so the name attaches to the field; Update and
			// OnGUI compare the focused control against this name.
			GUI.SetNextControlName (INPUT_FOCUS_NAME);
			_inputString = GUILayout.TextField(_inputString);
			if(!_oldInputString.Equals(_inputString))
			{
				_oldInputString=_inputString;
				_inputDirty = true;
			}
			
			if(_autoFocusInput>0 && !Input.GetKey(KeyCode.BackQuote))
			{
				--_autoFocusInput;
				if(_autoFocusInput<=0)
				{
					GUI.FocusControl(INPUT_FOCUS_NAME);
					_autoFocusInput=0;
					_inputString=string.Empty;
				}
			}

		}
		
		GUILayout.EndHorizontal();
		
		
		
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("X", GUILayout.Width(103),GUILayout.Height(43)))
		{
			HideDebugConsole();
		}

		if (GUILayout.Button("Clear ALL",  GUILayout.Width(103),GUILayout.Height(43)))
		{
			_logs.Clear();
		}
		if (GUILayout.Button("Enter",  GUILayout.Width(103),GUILayout.Height(43)))
		{
			HandleInputString(_inputString);
			_inputString = string.Empty;
		}
		
		GUILayout.EndHorizontal();
	}


	void HandleLog(string message, string stackTrace, LogType type)
	{
		_logs.Add(new Log(){
			message = message,
			stackTrace = stackTrace,
			type = type,
		});
		
		// A y far past the content scrolls the view to the bottom, because GUILayout clamps the
		// scroll position to the content height.
		_scrollPosition = new Vector2(_scrollPosition.x, 50000f);
	}



	public void ShowDebugConsole()
	{
		_show = true;
	}
	
	public void HideDebugConsole()
	{
		_show = false;
	}
	



	void HandleInputString(string inputString)
	{
		// An empty line is dropped; any other line is logged and then shows up as a new entry.
		if(inputString == string.Empty)
			return;
		
		Debug.Log( inputString );
	}

}
