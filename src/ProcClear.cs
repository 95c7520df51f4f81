/*
 * Battle-end state: on entry it shows the clear window and hides the AR camera; its other hooks do
 * nothing.
 */
using UnityEngine;

public class ProcClear : ProcBase
{
    public ProcClear(ProcID procID):base(procID)
    {
    }

    protected override void V_Proc_Enter()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.CLEAR);
        HKGameEngine.GameCtrl.HideARCamera();
    }
    protected override void V_Proc_Leave()
    { 
    }

    protected override void V_onProcUpdate()
    {
    }

    protected override void V_onProcFixedUpdate()
    {
    }
}
