/*
 * Battle HUD. It binds the attack and pause buttons to the battle process. On each redraw it shows
 * the total game time, the elapsed seconds, a progress bar of elapsed over total time, and the
 * current score. Becoming visible queues a redraw. The first time any instance becomes visible, it
 * also starts the banner ad through the "goAdHandle" object.
 */
using UnityEngine;


public class aBattleWnd : WndBase
{
    private UILabel         _lbTime;
    private UILabel         _lbTimeTotal;
    private UISlider        _pbTime;
    private UILabel         _lbScore;

    public aBattleWnd()
    {
    }
    /// <summary>
    /// Static, so the banner starts once per run, not once per window instance.
    /// </summary>
    static bool _bAdShow = false;
    protected override void V_Wnd_Init()
    {
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnAttack", OnClickAttack);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnPause", OnClickPause);

        _lbTime         = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbTime");
        _lbTimeTotal    = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbTimeTotal");
        _pbTime         = CommonTool.GetChildComponent<UISlider>(_goMainObject, "pbTime");
        _lbScore        = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbScore");
    }
    protected override void V_Wnd_Visible(bool visible)
    {
        if (visible)
        {
            if (!_bAdShow)
            {
                GameObject.Find("goAdHandle").GetComponent<AdCallback>().StartBanner();
                _bAdShow = true;
            }
            
            // Queues the redraw instead of drawing now; WndManager.Update draws it later.
            SetUIDirty();
        }
    }

    protected override void V_Wnd_Update()
    {
        ShowGameTime();
        ShowGameScore();
    }

    private void ShowGameTime()
    {
        ShowTimeTotal();
        ShowTime();
        ShowTimeProgressBar();
    }
    private void ShowTimeTotal()
    {
        SetLabelInt(_lbTimeTotal, Controller.GAME_TIME_SEC);
    }
    private void ShowTime()
    {
        int time = GetElapsedTime();
        SetLabelInt(_lbTime, time);
    }
    private void ShowTimeProgressBar()
    {
        float time = GetElapsedTime();
        // Held as a float so the division below is not integer division, which would stay 0 until
        // the end.
        float total = Controller.GAME_TIME_SEC;

        // For example, 15 elapsed seconds of a 60-second game sets the bar to 0.25.
        _pbTime.value = time / total;
    }
    private void ShowGameScore()
    {
        SetLabelInt(_lbScore, HKGameEngine.GameCtrl.GetScore());
    }

    private void OnClickAttack(GameObject button)
    {
        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();

        // Each press fires the next bullet in the battle's ring of bullets.
        procBattle.FireBullet();
    }
    private void OnClickPause(GameObject button)
    {
        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
        // Hides the ducks now; the timer shows the pause window on its next fixed update.
        procBattle.StartPause();
    }

    private int GetElapsedTime()
    {
        // Stays 0 when no battle process exists.
        int elapsedTime = 0;

        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
        if (procBattle != null)
        {
            elapsedTime = procBattle.TimeElapsed;
        }

        return elapsedTime;
    }
}
