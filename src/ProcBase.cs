/*
 * Gives each game state a ProcID and four abstract hooks: enter, leave, update and fixed update.
 * The public methods only forward to those hooks. GameProcBaseMgr calls Proc_Enter and Proc_Leave
 * when it switches procs, and calls the update pair each frame while this proc is current.
 */
using UnityEngine;

public abstract class ProcBase {
    private ProcID _procID;

    public ProcBase( ProcID procID )
    {
        _procID = procID;
    }

    public ProcID ProcID
    {
        get{ return _procID; }
    }

    public void Proc_Enter()
    {
        V_Proc_Enter();
    }

    public void Proc_Leave()
    {
        V_Proc_Leave();
    }

    public void onProcUpdate()
    {
        V_onProcUpdate();
    }

    public void onProcFixedUpdate()
    {
        V_onProcFixedUpdate();
    }

    //virtual function
    protected abstract void V_Proc_Enter();
    protected abstract void V_Proc_Leave();
    protected abstract void V_onProcUpdate();
    protected abstract void V_onProcFixedUpdate();

}
