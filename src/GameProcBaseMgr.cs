/*
 * Keeps one instance per ProcID and runs only the current one. SwitchToProc creates a proc through
 * V_CreateProc on the first request and stores it for later reuse. Before it enters the new proc,
 * it calls Proc_Leave on the old one. The host MonoBehaviour's perform_ methods pass FixedUpdate
 * and Update to the current proc alone. A subclass supplies proc creation and the game start
 * logic.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GameProcBaseMgr {
    private MonoBehaviour _host;
    private Dictionary<ProcID, ProcBase> _dicProcs = new Dictionary<ProcID,ProcBase>();
    private ProcBase _curProc;
    private ProcID _curProcID;

    public GameProcBaseMgr( MonoBehaviour host )
    {
        _host = host;
    }

    public MonoBehaviour Host
    {
        get{ return _host; }
    }

    public ProcBase CurProc
    {
        get{ return _curProc; }
    }

    public ProcID CurProcID
    {
        get{ return  _curProcID; }
    }

    public ProcBase GetProc( ProcID procID )
    {
        ProcBase proc;
        
        if( _dicProcs.TryGetValue( procID, out proc ) )
            return proc;

        return null;
    }

    public bool IsProcExist( ProcID procID )
    {
        if( GetProc( procID ) != null )
            return true;
        return false;
    }

    public ProcBase CreateProc( ProcID procID )
    {
        return  V_CreateProc( procID );
    }

    /// <summary>
    /// Example: SwitchToProc(BATTLE) with no current proc creates BATTLE, stores it and enters it.
    /// A second call finds BATTLE already current and returns false without calling Leave or Enter.
    /// </summary>
    public bool SwitchToProc( ProcID procID )
    {
        if( IsProcExist( procID ) == false )
        {
            ProcBase proc = CreateProc( procID );
            if( proc == null )
                return false;       //Create proc fail !
            // The stored instance is reused on every later switch, so its state carries over
            // between visits.
            _dicProcs.Add( procID, proc );
        }

        if( _curProc != null )
        {
            if( _curProcID == procID )
                return false;       //why switch to self ?!
            _curProc.Proc_Leave();
        }

        _curProcID = procID;
        _curProc = _dicProcs[ procID ];
        _curProc.Proc_Enter();

        return true;
    }

    public void StartGame()
    {
        V_StartGame();
    }

    public void ApplicationQuit()
    {
    }

    //virtual func
    protected abstract ProcBase V_CreateProc( ProcID procID );
    protected abstract void V_StartGame();

    //performance
    public void perform_Awake( )
    {
        
    }

    public void perform_Start( )
    {
        
    }

    public void perform_FixedUpdate( )
    {
        // Does nothing until the first successful SwitchToProc sets a current proc.
        if( _curProc != null )
            _curProc.onProcFixedUpdate();
    }

    public void perform_Update( )
    {
        if( _curProc != null )
            _curProc.onProcUpdate();
    }

}
