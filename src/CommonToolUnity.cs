/*
 * Static utilities that repeat the descendant lookup helpers (find a named child at any depth,
 * fetch a component, accept a GameObject or Transform), with null returned when a step fails. The
 * class also has a wall-clock timeout check, thin wrappers over UnityEngine.Random, and a banner
 * height in pixels derived from screen height and dpi.
 */
using System;
using UnityEngine;


public class CommonToolUnity
{
    public CommonToolUnity()
	{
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

        // The search is recursive, so a match can sit at any depth below the parent.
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
                // An error is logged only when the named child exists without T; a missing child
                // returns null silently.
                T t = childTransform.GetComponent<T>();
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
        // Each child is tested by name before its own subtree is searched, so an earlier sibling's
        // descendant beats a later sibling with the same name.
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
        // The as-cast used as a condition goes through UnityEngine.Object's bool conversion, which
        // is false for null or destroyed objects.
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


    public static bool IsTimeout(DateTime timeStart, float secPeriod)
    {
        // Elapsed local time in milliseconds is compared with secPeriod converted to milliseconds.
        // For example, secPeriod 1.5 becomes true once 1500 ms have passed since timeStart.
        if ((DateTime.Now - timeStart).TotalMilliseconds >= secPeriod * 1000f)
        {
            return true;
        }
        return false;
    }


    public static void SetRandomSeed()
    {
        // Seeding from a new Guid's hash gives a different seed on each call, and every later
        // UnityEngine.Random call in the app uses it.
        UnityEngine.Random.seed = System.Guid.NewGuid().GetHashCode();
    }


    /// <summary>
    ///  概率1%就 100就是100 50就是50 依次用 
    /// </summary>
    /// <param name="prob"></param>
    /// <returns></returns>
    public static bool IsProb100(int prob)
    {
        // Range(0, 100) for ints yields 0 to 99. So prob 30 is true for 30 of the 100 values, prob
        // 0 or less is never true, and prob 100 or more is always true.
        int  nPiont = UnityEngine.Random.Range(0, 100);
        if (nPiont < prob)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// int类型
    /// </summary>
    /// <returns></returns>
    public static int RandomInt( int nMin, int nMax )
    {
        // The int overload excludes nMax, so RandomInt(1, 6) returns 1 to 5.
        int value = UnityEngine.Random.Range(nMin, nMax);
        return value;
    }

    public static float RandomFloat(float fMin, float fMax)
    {
        // Unlike the int overload, the float overload can return both fMin and fMax.
        float value = UnityEngine.Random.Range(fMin, fMax);
        return value;
    }

    public static float RandomValue()
    {
        float value = UnityEngine.Random.value;
        return value;
    }

    public static float GetAdvertisePixel()
    {
        // The screen height is expressed in units of 1/140 inch. For example, height 1920 at dpi
        // 420 gives 640, which picks the 50 band.
        float toInchLen = Screen.height * 140/ Screen.dpi;  // 140代表手机移动方向 最长的方向的点阵数

        float height = 32;
        if (toInchLen < 400.0f)
        {
            height = 32;
        }
        else if (toInchLen >= 400.0f && toInchLen < 720.0f)
        {
            height = 50;
        }else
        {
            height = 90;
        }
        // The band is converted back to pixels at the same 140-per-inch scale: 50 * 420 / 140 =
        // 150 px. If Screen.dpi reports 0, toInchLen becomes infinite, height is 90, and the
        // result is 0.
        float nPixel = height * Screen.dpi / 140;
        return nPixel;
    }
}
