/*
 * Opening state: on entry it shows the logo window and hides the AR camera; its other hooks do
 * nothing.
 */
using UnityEngine;

public class ProcLogo : ProcBase
{
    public ProcLogo(ProcID procID):base(procID)
    {
    }

    protected override void V_Proc_Enter()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.LOGO);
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
