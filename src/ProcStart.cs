/*
 * Title state: it logs the screen size when constructed, and on entry it shows the start window
 * and hides the AR camera.
 */
using UnityEngine;

public class ProcStart : ProcBase
{
    public ProcStart(ProcID procID):base(procID)
    {
        Debug.Log("width = " + Screen.width);
        Debug.Log("height = " + Screen.height);
    }

    protected override void V_Proc_Enter()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.START);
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
