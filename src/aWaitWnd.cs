/*
 * Waiting screen: it shows a wait indicator until ProcBattle.ARFound is true, then swaps it for a
 * Go button that calls GoGame on the battle process. A second button opens
 * Controller.PICTURE_HTTP, the same string shown in the lbHttp label.
 */
using UnityEngine;

public class aWaitWnd : WndBase
{
    private GameObject _goWait;
    private UIButton   _btnGo;
    private UILabel    _lbPicHttp;

    // contructor
    public aWaitWnd()
    {
    }

    protected override void V_Wnd_Init()
    {
        _goWait = CommonTool.GetChildGameObject(_goMainObject, "goWait");
        _btnGo  = CommonTool.GetChildComponent<UIButton>(_goMainObject, "btnGo");
        _lbPicHttp = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbHttp");

        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnGo", OnClickGo);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnHttp", OnClickHttp);

        _lbPicHttp.text = Controller.PICTURE_HTTP;
    }

    protected override void V_Wnd_Visible(bool visible)
    {
        // Each show starts in the waiting state, so a Go button left over from before is hidden
        // until the next update.
        if (visible)
        {
            _goWait.SetActive(true);
            _btnGo.gameObject.SetActive(false);
        }
    }

    protected override void V_Wnd_Update()
    {
        // Checked on each update, so the Go button hides again if ARFound turns false.
        if (ProcBattle.ARFound)
        {
            _goWait.SetActive(false);
            _btnGo.gameObject.SetActive(true);
        }
        else
        {
            _goWait.SetActive(true);
            _btnGo.gameObject.SetActive(false);
        }
    }

    void OnClickGo(GameObject button)
    {
        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
        procBattle.GoGame();
    }

    void OnClickHttp(GameObject button)
    {
        Application.OpenURL(Controller.PICTURE_HTTP);
    }
}
