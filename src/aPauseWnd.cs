/*
 * Pause window with three buttons. Restart and continue act on the battle process object from
 * GameCtrl, calling RestartGame and EndPause. Return switches to the start process and then shows
 * an interstitial ad.
 */
using UnityEngine;

public class aPauseWnd : WndBase {

    // contructor
    public aPauseWnd()
    {
    }

    protected override void V_Wnd_Init()
    {
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnRestart", OnClickRestart);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnReturn", OnClickReturn);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnContinue", OnClickContinue);
    }

    protected override void V_Wnd_Visible(bool visible)
    {
    }

    protected override void V_Wnd_Update()
    {
    }



    //----------------------------------------
    // local method

    /// <summary>
    /// リスタートボタン押したの場合のコールバック
    /// </summary>
    /// <param name="button"></param>
    void OnClickRestart(GameObject button)
    {
        // Acts on the existing battle process instead of switching processes, unlike the clear
        // window's restart.
        ProcBattle procBattle    = HKGameEngine.GameCtrl.GetProcBattle();
        procBattle.RestartGame();
    }

    /// <summary>
    /// タイトルボタン押したの場合のコールバック
    /// </summary>
    /// <param name="button"></param>
    void OnClickReturn(GameObject button)
    {
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.START);
        // Requires an active object named goAdInterstitial with an AdInterstitial component; the
        // process switch happens before the ad is shown.
        AdInterstitial ad = GameObject.Find("goAdInterstitial").GetComponent<AdInterstitial>();
        ad.ShowInterstitial();
    }

    /// <summary>
    /// 続けるボタン押したの場合のコールバック
    /// </summary>
    /// <param name="button"></param>
    void OnClickContinue(GameObject button)
    {
        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
        procBattle.EndPause();

    }
   
}
