// Stand-in for the NGUI widgets that the game's windows use: components that hold what they show.
// A click reaches a button as NGUI's camera delivers it, as the message OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
}

public class UIAtlas : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
}

/// <summary>
/// Runs for its duration once enabled, then disables itself and calls its onFinished delegates.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float _elapsed;

    void OnEnable()
    {
        _elapsed = 0f;
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        if (_elapsed < duration)
            return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback callback)
    {
        _callback = callback;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
            del._callback();
    }
}
