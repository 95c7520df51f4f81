/*
 * Detects single-finger swipes and opens the debug console on an upward swipe. Update reads touch
 * input through MobileInput. MobileInput stores the start position when a touch begins and, when
 * it ends or is cancelled, classifies the gesture with HandDirection. MouseInput applies the same
 * steps to the left mouse button. DirectUpOpenDebug acts only on Up, and only while
 * Main.Instance.ShowDebugConsole is true.
 */
using UnityEngine;


public class HandControl : MonoBehaviour
{
    public enum Direction
    {//触摸屏滑动方向
        Up,
        Down,
        Left,
        Right,
        None
    }

    /// <summary>
    /// A swipe must travel at least this many pixels along its dominant axis; shorter moves give
    /// None.
    /// </summary>
    float _moveDistance=30;
    /// <summary>
    /// Start position of the current gesture, written when a press or touch begins.
    /// </summary>
    private Vector2 _screenPos = new Vector2();
    

    // Update is called once per frame
    void Update()
    {
        MobileInput();
    }



    void MouseInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _screenPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            Vector2 ScreenPosEnd = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Direction direction = HandDirection(_screenPos, ScreenPosEnd);
            DirectUpOpenDebug(direction);
        }
    }

    void MobileInput()
    {
        if (Input.touchCount <= 0)
            return;
        // Gestures made with two or more fingers are ignored entirely.
        if (Input.touchCount == 1)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                _screenPos = Input.touches[0].position;
            }
            else if (Input.touches[0].phase == TouchPhase.Moved)//windows phone竟然不支持 TouchPhase.Moved
            {
            }
            if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                Vector2 ScreenPosEnd = Input.touches[0].position;
                Direction direction = HandDirection(_screenPos, ScreenPosEnd);
                DirectUpOpenDebug(direction);
            }
        }
    }

    /// <summary>
    /// Picks the axis with the larger movement and requires at least _moveDistance along it.
    /// Example: start (100,100) and end (60,110) give |dx| 40 &gt; |dy| 10, and 100-60 = 40 &gt;=
    /// 30, so the result is Left. When |dx| equals |dy|, the vertical branch is used.
    /// </summary>
    Direction HandDirection(Vector2 StartPos, Vector2 EndPos)
    {
        Direction direction = Direction.None;

        if (Mathf.Abs(StartPos.x - EndPos.x) > Mathf.Abs(StartPos.y - EndPos.y))
        {
            if (StartPos.x - EndPos.x >= _moveDistance)
            {
                direction = Direction.Left;
            }
            else if (EndPos.x - StartPos.x >= _moveDistance)
            {
                direction = Direction.Right;
            }
        }
        else
        {
            if (_screenPos.y - EndPos.y >= _moveDistance)
            {
                direction = Direction.Down;
            }
            else if (EndPos.y - _screenPos.y >= _moveDistance)
            {
                direction = Direction.Up;
            }
        }

        return direction;
    }

    void DirectUpOpenDebug(Direction  direction)
    {
        if (direction == Direction.Up && Main.Instance.ShowDebugConsole)
        {//往上滑打开Debug窗口
           // Looks up the object named _GameEntry on every upward swipe, and opens the console
           // only if that object has a DebugConsole component.
           DebugConsole  debugConsole= GameObject.Find("_GameEntry").GetComponent<DebugConsole>();
           if (debugConsole != null)
           {
               debugConsole.ShowDebugConsole();
           }
        }
    }
}
