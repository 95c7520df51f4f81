/*
 * Fits the listed cameras to the reference aspect ratio StandardScreenWidth by
 * StandardScreenHeight by narrowing their viewports into centred bars. DoUpdate runs every frame,
 * in the editor too, but recomputes only when the screen size changes. It writes each camera's
 * rect, the static DisplayRect in pixels, and a target height clamped between MinScreenHeight and
 * MaxScreenHeight. OnGUI shows DisplayRect and that height as debug labels, and OnDrawGizmos uses
 * the same height to outline the reference frame on the first camera.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ScreenAdjust : MonoBehaviour 
{
	public int StandardScreenWidth = 640;
	public int StandardScreenHeight = 960;
	
	public int MinScreenHeight = 960;
	public int MaxScreenHeight = 960;
	
	public List<Camera> Cameras;
	public static Rect DisplayRect = new Rect();

	int _cachedScreenWidth;
	int _cachedScreenHeight;
	
	public bool ShowDebugInfo;
	public bool ShowScreenDynamicRange;
	
	int _cachedTargetHeight;

	/// <summary>
	/// Set by the most recent instance to run Awake; null until one does.
	/// </summary>
	private static ScreenAdjust _instance = null;
    public static ScreenAdjust Instance
    {
        get
        {
            return _instance;
        }
    }
    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        _instance = this;
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Treats rect.y as the top edge, so the centre lies half the height below it; the depth is
	/// zero, so a flat box is drawn in the plane set by Gizmos.matrix.
	/// </summary>
	void DrawGizmosCubeRect(Rect rect)
	{
		var center = new Vector3 ();
		var size = new Vector3 ();
		center.x = rect.x + rect.width / 2.0f;
		center.y = rect.y - rect.height / 2.0f;
		center.z = 0;
		size.x = rect.width;
		size.y = rect.height;
		size.z = 0;
		Gizmos.DrawCube (center, size);
	}

	void OnDrawGizmos()
	{
		// The break at the end of the loop body means only the first entry is drawn, and nothing
		// is drawn when that entry is null.
		foreach (var cam in Cameras)
		{
			if (null != cam)
			{
				Vector3 center = new Vector3();
				Vector3 size = new Vector3();
				center.x = 0;
				center.y = 0;
				center.z = 0;

				size.z = 0;


				var tran = cam.transform;
				if (null != tran)
				{
					Gizmos.matrix = tran.localToWorldMatrix;

					float scaleRatio;
					Rect rect = new Rect ();
					if (true == ShowScreenDynamicRange) 
					{
						Vector3 SubScreenSize = new Vector3 ();
						Vector3 superSize = new Vector3 ();
						scaleRatio = (float)MaxScreenHeight / (float)StandardScreenHeight;
						superSize.x = StandardScreenWidth * scaleRatio;
						superSize.y = StandardScreenHeight * scaleRatio;
						superSize.z = 0;
						scaleRatio = (float)MinScreenHeight / (float)StandardScreenHeight;
						SubScreenSize.x = StandardScreenWidth * scaleRatio;
						SubScreenSize.y = StandardScreenHeight * scaleRatio;
						SubScreenSize.z = 0;

						Gizmos.color = new Color (1, 1, 1, 0.1f);

						//上
						rect.x = center.x - superSize.x / 2;
						rect.y = center.y + superSize.y / 2;
						rect.width = superSize.x;
						// Each band is half the gap between the largest and smallest allowed
						// frames; with the default 960 for both, every band has zero size.
						rect.height = (superSize.y - SubScreenSize.y) / 2;
						DrawGizmosCubeRect (rect);

						//下
						rect.x = center.x - superSize.x / 2;
						rect.width = superSize.x;
						rect.height = (superSize.y - SubScreenSize.y) / 2;
						rect.y = center.y - superSize.y / 2 + rect.height;
						DrawGizmosCubeRect (rect);

						//左
						rect.x = center.x - superSize.x / 2;
						rect.y = center.y + SubScreenSize.y / 2;
						rect.width = (superSize.x - SubScreenSize.x) / 2;
						rect.height = SubScreenSize.y;
						DrawGizmosCubeRect (rect);

						//右
						rect.y = center.y + SubScreenSize.y / 2;
						rect.width = (superSize.x - SubScreenSize.x) / 2;
						rect.height = SubScreenSize.y;
						rect.x = center.x + superSize.x / 2 - rect.width;
						DrawGizmosCubeRect (rect);

					}

					scaleRatio = (float)_cachedTargetHeight / (float)StandardScreenHeight;
					size.x = StandardScreenWidth * scaleRatio;
					size.y = StandardScreenHeight * scaleRatio;
					Gizmos.color = new Color(1, 1, 0.5f);
					Gizmos.DrawWireCube(center, size);
				}
			}
			break;
		}
	}

	void OnGUI()
	{
		if (true == ShowDebugInfo) 
		{

			float mainx = DisplayRect.x + DisplayRect.width / 2;
			float y = DisplayRect.y + DisplayRect.height;
			var alignment = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (mainx - 100, y - 20, 200, 20), "Height:" + _cachedTargetHeight);
			GUI.Label (new Rect (mainx - 200, y - 40, 400, 20), "disp rect:" + DisplayRect);
			GUI.skin.label.alignment = alignment;

		}
	}

	// Update is called once per frame
	void Update () 
	{
		DoUpdate();
	}

	void DoUpdate()
	{
		// Both cached sizes start at 0, so the first call always computes.
		if (Screen.width != _cachedScreenWidth || Screen.height != _cachedScreenHeight) 
		{
			_cachedScreenWidth = Screen.width;
			_cachedScreenHeight = Screen.height;

			//计算视口
			float standardAspectRect = (float)StandardScreenWidth / (float)StandardScreenHeight;
			float targetAspectRect = (float)_cachedScreenWidth / (float)_cachedScreenHeight;

			Rect viewPort = new Rect (0, 0, 1, 1);
			int targetHeight = _cachedScreenHeight;
			// With 640×960 (aspect 0.667), a 1920×1080 screen is wider, so the width becomes
			// 1080×0.667 = 720, widthScale is 0.375, and the viewport spans x 0.3125 to 0.6875 at
			// full height.
			if (targetAspectRect > standardAspectRect) 
			{
				float newTargetWidth = _cachedScreenHeight * standardAspectRect;
				float widthScale = newTargetWidth / _cachedScreenWidth;
				viewPort.x = (1.0f - widthScale) / 2;
				viewPort.y = 0;
				viewPort.width = 1 - (1.0f - widthScale);
				viewPort.height = 1;
				targetHeight = _cachedScreenHeight;
			}
			else if(targetAspectRect < standardAspectRect)
			{
				// A 1080×1920 screen is narrower, so the height becomes 1080/0.667 = 1620,
				// heightScale is 0.84375, and y is 0.078125. Equal aspects skip both branches and
				// keep the full viewport.
				float newTargetHeight = _cachedScreenWidth / standardAspectRect;
				float heightScale = newTargetHeight / _cachedScreenHeight;
				viewPort.x = 0;
				viewPort.y = (1.0f - heightScale) / 2;
				viewPort.width = 1;
				viewPort.height = 1-(1.0f - heightScale);
				targetHeight = Mathf.FloorToInt(newTargetHeight);
			}

			DisplayRect.x = viewPort.x * _cachedScreenWidth;
			DisplayRect.y = viewPort.y * _cachedScreenHeight;
			DisplayRect.width = viewPort.width * _cachedScreenWidth;
			DisplayRect.height = viewPort.height * _cachedScreenHeight;


			// update all camera's view port size.
			foreach (var cam in Cameras) 
			{
				if (null != cam) 
				{
					cam.rect = viewPort;
				}
			}


			// Clamping happens after the viewports are set, so it changes only the height used by
			// the gizmo and the debug label; with the default 960 limits, 1620 becomes 960.
			if (targetHeight > MaxScreenHeight) 
			{
				targetHeight = MaxScreenHeight;
			}

			if (targetHeight < MinScreenHeight) 
			{
				targetHeight = MinScreenHeight;
			}
			_cachedTargetHeight = targetHeight;
		}
	}


}
