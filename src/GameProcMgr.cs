/*
 * Supplies the concrete process objects for the game's states to the base manager. V_CreateProc
 * maps START, BATTLE, CLEAR and LOGO each to a new instance of the matching process class, and
 * returns null for any other ID. Starting the game switches to the logo process first.
 */
using UnityEngine;

public class GameProcMgr : GameProcBaseMgr
{
    public GameProcMgr(MonoBehaviour host):base(host)
    {
    }

    protected override ProcBase V_CreateProc(ProcID procID)
    {
        ProcBase _procBase = null;
        switch (procID)
        {
        case ProcID.START:
            {
                _procBase = new ProcStart(procID);
                break;
            }
        case ProcID.BATTLE:
            {
                _procBase = new ProcBattle(procID);
                break;
            }
        case ProcID.CLEAR:
            {
                _procBase = new ProcClear(procID);
                break;
            }
        case ProcID.LOGO:
            {
                _procBase = new ProcLogo(procID);
                break;
            }
        }
        return _procBase;
    }

    protected override void V_StartGame()
    {
        SwitchToProc(ProcID.LOGO);
    }
}
