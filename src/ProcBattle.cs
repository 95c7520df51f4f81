/*
 * Runs the battle state. It owns a TimeManager, a DuckManager and a BulletManager, resets and
 * starts all three on entry, and drives only the TimeManager from fixed updates. Its public
 * methods are the entry points that windows and the TimeManager use to fire, spawn ducks, pause,
 * resume and restart. AR tracking is kept in the static ARFound flag, which TimeManager reads
 * while waiting.
 */
using UnityEngine;

public class ProcBattle : ProcBase {
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across process switches.
    /// </summary>
    public static bool ARFound = false;

    private TimeManager _timeMgr;
    private DuckManager _duckMgr;
    private BulletManager _bulletMgr;
    /// <summary>
    /// Written by TimeManager.
    /// </summary>
    private int _timeElapsed = 0;

    public ProcBattle(ProcID procID):base(procID)
    {
        _timeMgr = new TimeManager();
        _duckMgr = new DuckManager();
        _bulletMgr = new BulletManager();
    }

#region Get, Set
    public int TimeElapsed
    {
        get { return _timeElapsed; }
        set { _timeElapsed = value; }
    }
#endregion

    protected override void V_Proc_Enter()
    {
        HKGameEngine.GameCtrl.ShowARCamera();
        HKGameEngine.GameCtrl.ResetGame();

        // Every onInit runs before any onStartGame, so all managers are reset before the timer
        // moves to START.
        _timeMgr.onInit();
        _duckMgr.onInit();
        _bulletMgr.onInit();

        _timeMgr.onStartGame();
        _duckMgr.onStartGame();
        _bulletMgr.onStartGame();
    }
    protected override void V_Proc_Leave()
    { 
    }

    protected override void V_onProcUpdate()
    {
    }

    protected override void V_onProcFixedUpdate()
    {
        // Per-frame updates do nothing; all battle timing runs here at the fixed rate.
        _timeMgr.onFixUpdate();
    }

    public void FireBullet()
    {
        _bulletMgr.FireBullet();
    }
    public void MakeDuck(DuckDefine duckDefine)
    {
        _duckMgr.MakeDuck(duckDefine);
    }
    public DuckContainer GetDuckContainer(DuckDefine duckDefine)
    {
        return _duckMgr.GetDuckContainer(duckDefine);
    }
    public DuckDefine GetMakeDuckDefine()
    {
        // GIFT is chosen when HKGameEngine.IsProb100 passes for Controller.DUCK_GIFT_PROB;
        // otherwise the duck is NORMAL.
        if(HKGameEngine.IsProb100(Controller.DUCK_GIFT_PROB))
        {
            return DuckDefine.GIFT;
        }
        return DuckDefine.NORMAL;
    }

    public void StartPause()
    {
        _timeMgr.onSetPause(true);
        // Ducks are hidden on pause; EndPause only changes the timer.
        _duckMgr.HideAll();
    }
    public void EndPause()
    {
        _timeMgr.onSetPause(false);
    }

    public void TrackFound()
    {
        ARFound = true;
    }
    public void TrackLost()
    {
        ARFound = false;
    }

    public void GoGame()
    {
        _timeMgr.onGoGame();
    }
    /// <summary>
    /// Resets the controller and the timer only; the duck and bullet managers keep the objects they
    /// created.
    /// </summary>
    public void RestartGame()
    {
        HKGameEngine.GameCtrl.ResetGame();

        _timeMgr.onInit();
        _timeMgr.onStartGame();
    }

    public void CreateDuckContainer()
    {
        _duckMgr.CreateDuckContainer();
    }

    public TimeManager.Status GetGameStatus()
    {
        return _timeMgr.GameStatus;
    }

}
