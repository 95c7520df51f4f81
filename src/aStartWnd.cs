/*
 * Title window: the start button switches to the battle process. The first time the window becomes
 * visible, it starts an interstitial ad through the AdCallback on goAdHandle.
 */
using UnityEngine;

public class aStartWnd : WndBase {

    // contructor
    public aStartWnd()
    {
    }

    /// <summary>
    /// Static, so it is shared by all instances and the ad starts at most once per run.
    /// </summary>
    private static bool _bAdShow = false;

    protected override void V_Wnd_Init()
    {
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnStart", OnClickStart);
    }

    protected override void V_Wnd_Visible(bool visible)
    {
        if (visible)
        {
            if (!_bAdShow)
            {
                AdCallback ad = GameObject.Find("goAdHandle").GetComponent<AdCallback>();
                ad.StartInterstitial();
                _bAdShow = true;
            }
        }
        else
        {
        }
    }

    protected override void V_Wnd_Update()
    {
    }



    //----------------------------------------
    // local method

    void OnClickStart(GameObject button)
    {
        // プロセス切り替えする時
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.BATTLE);

    }


    void OnClickMusic(GameObject button)
    {
    }


}
