/*
 * Static helpers find a named descendant under a GameObject or Transform, then attach a click
 * handler to it or fetch a component from it. GetTransform and GetGameObject accept either input
 * type, and GetChildTransform does a depth-first name search. The other methods chain these and
 * return null, or do nothing, at the first step that finds nothing.
 */
using System;
using UnityEngine;

public class CommonTool
{
	public CommonTool ()
	{
	}

    /// <summary>
    /// Nothing happens if the parent is neither a GameObject nor a Transform, or if no descendant
    /// at any depth has this name.
    /// </summary>
    public static void SetButtonObjectClickEvent(UnityEngine.Object parent, string name, UIEventListener.VoidDelegate clickEvent)
    {
        GameObject go = GetGameObject(parent);
        if (go == null)
        {
            return;
        }

        GameObject goButton = GetChildGameObject(go, name);
        if (goButton == null)
        {
            return;
        }

        SetButtonObjectClickEvent(goButton, clickEvent);
    }

    public static void SetButtonObjectClickEvent(GameObject goButton, UIEventListener.VoidDelegate clickEvent)
    {
        // Assigning with = replaces any earlier onClick delegate instead of adding to it.
        UIEventListener.Get(goButton).onClick = clickEvent;
    }

    /// <summary>
    /// 获取子节点的GameObject
    /// </summary>
    /// <returns>子节点的gameobject，如果找不到返回null</returns>
    public static GameObject GetChildGameObject(UnityEngine.Object parent, string name)
    {
        Transform parentTransform = GetTransform(parent);
        if (parentTransform == null)
        {
            return null;
        }
        
        // Passing recursive as true lets grandchildren and deeper nodes match too.
        Transform childTransform = GetChildTransform(parentTransform, name, true);
        if (childTransform == null)
        {
            return null;
        }
        
        return childTransform.gameObject;
    }

    /// <summary>
    /// 获取子节点上的指定组件，如果没找到会返回null
    /// </summary>
    public static T GetChildComponent<T>(UnityEngine.Object parent, string name) where T : UnityEngine.Component
    {
        Transform parentTransform = GetTransform(parent);
        return _InnerGetChildComponent<T>(parentTransform, name);
    }

    private static T _InnerGetChildComponent<T>(Transform parentTransform, string name) where T : UnityEngine.Component
    {
        if (parentTransform != null)
        {
            Transform childTransform = GetChildTransform(parentTransform, name, true);
            if (childTransform != null)
            {
                T t = childTransform.GetComponent<T>();
                // If the child exists but lacks T, an error is logged and null is returned; if the
                // child is missing, null is returned with no log.
                if (t == null)
                {
                    if (parentTransform != null)
                    {
                        Debug.LogError("can't find UI-" + typeof(T).ToString() + " " + name + " in " + parentTransform.name);
                    }
                    else
                    {
                        Debug.LogError("can't find UI-" + typeof(T).ToString() + " " + name);
                    }
                }
                return t;
            }
        }
        return null;
    }

    /// <summary>
    /// 遍历子节点，得到名字为name的节点，包括孙子节点对应的Trasform
    /// </summary>
    /// <returns>指定为name的Trasform，如果没有返回null。</returns>
    public static Transform GetChildTransform(Transform parent, string name, bool recursive)
    {
        // The search is pre-order depth-first and the first match wins. For example, if child A
        // holds a grandchild named "X" and a later child C is also named "X", the grandchild is
        // returned. The parent must not be null.
        for (int j = 0; j < parent.childCount; j++)
        {
            Transform t = parent.GetChild(j);

            if (t != null && t.gameObject != null)
            {
                if (t.gameObject.name == name)
                {
                    return t;
                }
                else if (recursive && t.childCount > 0)
                {
                    Transform result = GetChildTransform(t, name, recursive);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
        }
        return null;
    }

    public static Transform GetTransform(UnityEngine.Object obj)
    {
        // Using the as-cast as a bool relies on UnityEngine.Object's implicit bool, which is false
        // for null, for a different type, or for a destroyed object.
        if (obj as GameObject)
        {
            GameObject go = obj as GameObject;
            return go.transform;
        }
        else if (obj as Transform)
        {
            Transform t = obj as Transform;
            return t;
        }
        return null;
    }

    public static GameObject GetGameObject(UnityEngine.Object obj)
    {
        if (obj as GameObject)
        {
            GameObject go = obj as GameObject;
            return go;
        }
        else if (obj as Transform)
        {
            Transform t = obj as Transform;
            return t.gameObject;
        }
        return null;
    }


}
