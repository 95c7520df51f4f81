/*
 * Abstract MonoBehaviour that builds the game's shared managers and forwards Unity's lifecycle
 * calls to them. Awake seeds Unity's random generator, then creates and initializes the
 * Controller, GameProcMgr, WndManager and AudioManager in that order into static fields, and calls
 * the subclass hook V_Awake last. Start and Update then drive the process and window managers, and
 * FixedUpdate drives the process manager. The static fields are exposed through read-only
 * properties, and the static helpers for quitting and the message window use them with null
 * checks. Losing focus during the BATTLE process pauses the battle.
 */
using UnityEngine;



public abstract class HKGameEngine : MonoBehaviour
{
    /// <summary>
    /// Lets OnApplicationFocus skip the first focus-gained event it receives.
    /// </summary>
    bool _firstFocus = false;

    protected static GameProcMgr _procMgr = null;
    protected static WndManager _wndMgr = null;
    protected static Controller _gameCtrl = null;
    protected static AudioManager _audioMgr = null;

    protected abstract void V_Awake();


    public static GameProcMgr ProcMgr { get { return _procMgr; } }
    public static WndManager WndMgr { get { return _wndMgr; } }
    public static Controller GameCtrl { get { return _gameCtrl; } }
    public static AudioManager AudioMgr { get { return _audioMgr; } }

    void Awake()
    {
        // Seeding from a fresh GUID's hash gives each launch a different random sequence.
        Random.seed = System.Guid.NewGuid().GetHashCode();

        _gameCtrl = new Controller();
        _gameCtrl.Init();

        // The process manager receives this engine instance, and its perform_* calls are made from
        // the matching Unity callbacks below.
        _procMgr = new GameProcMgr(this);
        _procMgr.perform_Awake();

        _wndMgr = new WndManager();
        _wndMgr.InitWndManager();
        _wndMgr.InitWndData();

        _audioMgr = new AudioManager();
        _audioMgr.Audio_Init();

        // V_Awake is called last, so subclass setup sees every manager already created and
        // initialized.
        V_Awake();
    }

    void Start()
    {
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        _procMgr.perform_Start();
        _procMgr.StartGame();
        _wndMgr.Start();
    }

    void Update()
    {
        _procMgr.perform_Update();
        _wndMgr.Update();
    }

    void FixedUpdate()
    {
        _procMgr.perform_FixedUpdate();
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            if (!_firstFocus)
            {
                _firstFocus = true;
                return;
            }

           
        }
        else
        {
            // On focus loss, only the BATTLE process reacts, by starting the battle's pause.
            if (ProcMgr.CurProcID == ProcID.BATTLE)
            {
                ProcBattle Proc = GameCtrl.GetProcBattle();
                Proc.StartPause();
            }
              
        }
    }




    /////////////////////////////////////////////////////////////////////////////

    public static bool IsTimeout(System.DateTime timeStart, float secPeriod)
    {
        // secPeriod is in seconds and the comparison uses local time. For example, with secPeriod
        // 1.5 this returns true once 1500 ms have passed since timeStart.
        if ((System.DateTime.Now - timeStart).TotalMilliseconds >= secPeriod * 1000)
        {
            return true;
        }

        return false;
    }

    // 依概率计算, prob:10则概率为10/100,即10%
    public static bool IsProb100(int prob)
    {
        // The integer Range excludes its upper bound, so it yields 0 to 99. A prob of 10 is true
        // for 0 to 9, which is 10 of 100 outcomes. A prob of 0 or less is never true, and 100 or
        // more is always true.
        int nIn100 = Random.Range(0, 100);
        if (nIn100 < prob)
        {
            return true;
        }

        return false;
    }

    public static int RandomInt(int nMin, int nMax)
    {
        // nMax is excluded, so RandomInt(1, 4) returns 1, 2 or 3.
        int nRet = Random.Range(nMin, nMax);
        return nRet;
    }

    public static float RandomFloat(float fMin, float fMax)
    {
        // The float overload includes both ends of the range.
        float fRet = Random.Range(fMin, fMax);
        return fRet;
    }

    public static float RandomValue()
    {
        float fRet = Random.value;
        return fRet;
    }

    /// <summary>
    /// Each manager that was created shuts down first, and only then does the player quit.
    /// </summary>
    public static void ApplicationQuit()
    {
        if (_procMgr != null)
        {
            _procMgr.ApplicationQuit();
        }

        if (_wndMgr != null)
        {
            _wndMgr.ApplicationQuit();
        }

        Application.Quit();
    }

    public static void ShowMessageWnd()
    {
        if (_wndMgr != null)
        {
            _wndMgr.ShowMessageWnd();
        }
    }

    public static void HideMessageWnd()
    {
        if (_wndMgr != null)
        {
            _wndMgr.HideMessageWnd();
        }
    }
}
