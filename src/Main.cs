/*
 * Concrete game entry point that stores itself as the static Instance during Awake and persists
 * across scene loads.
 */
using UnityEngine;

public class Main : HKGameEngine
{
    public  bool ShowDebugConsole= true;

    private static Main _instance = null;

    public static Main Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("Main.Instance is null!");
            }

            return _instance;
        }
    }

    protected override void V_Awake()
    {
        _instance = this;

        DontDestroyOnLoad(this);
    }
}
