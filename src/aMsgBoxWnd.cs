/*
 * Reusable confirm dialog driven by static settings. A caller sets TitleName, LBtnName, RBtnName
 * and callbackFunction, then calls Show, which shows the MSGBOX window and copies those strings
 * into the labels. Either button calls the callback, with true for the left button and false for
 * the right, and then calls HKGameEngine.HideMessageWnd. Hide resets the labels to OK, Cancel and
 * an empty title and clears the callback, so every use must set the callback again.
 */
using UnityEngine;

public class aMsgBoxWnd : WndBase {

    public delegate void CallbackFunction(bool ack);

    //----------------------------------------

    private UIButton _btLeft;

    private UIButton _btRight;

    private UILabel _lbLeft;
    private UILabel _lbRight;
    private UILabel _lbTitle;


    public static CallbackFunction callbackFunction = null;         // ボタンを押した時にコールバックされる


    // コンストラクター
    public aMsgBoxWnd()
    {

    }

    /// <summary>
    /// ResetInfo does not reset these, so they keep the last values a caller set until changed.
    /// </summary>
    public static string TitleName  = string.Empty;
    public static string LBtnName   = "OK";
    public static string RBtnName   = "Cancel";

    protected override void V_Wnd_Init()
    {
        GameObject btLeft  = CommonTool.GetChildGameObject(_goMainObject, "btLeft");
        GameObject btRight = CommonTool.GetChildGameObject(_goMainObject, "btRight");

        _lbLeft     = CommonTool.GetChildComponent<UILabel>(btLeft, "label");
        _lbRight    = CommonTool.GetChildComponent<UILabel>(btRight, "label");
        _lbTitle    = CommonTool.GetChildComponent<UILabel>(_goMainObject, "title");

        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btLeft", OnClickOK);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btRight", OnClickCancel);
    }

    protected override void V_Wnd_Visible(bool visible)
    {
    }

    protected override void V_Wnd_Update()
    {
    }

    public void Show()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.MSGBOX);

        SetInfo();
    }

    public void Hide()
    {
        HKGameEngine.WndMgr.HideWindow(WndDefine.MSGBOX);

        ResetInfo();
    }

    //-----

    void SetInfo()
    {
        // The labels are assigned only in V_Wnd_Init, so Show has to come after the window is
        // initialized.
        _lbLeft.text        = LBtnName;
        _lbRight.text       = RBtnName;
        _lbTitle.text       = TitleName;
    }

    void ResetInfo()
    {
        _lbLeft.text        = "OK";
        _lbRight.text       = "Cancel";
        _lbTitle.text       = string.Empty;

        callbackFunction    = null;
   }



    //----------------------------------------

    /// <summary>
    /// OKボタンを押した時のコールバック
    /// </summary>
    void OnClickOK(GameObject go)
    {
        // A null callback is allowed; in that case only HideMessageWnd runs.
        if (callbackFunction != null)
        {
            callbackFunction(true);
        }
        HKGameEngine.HideMessageWnd();
    }

    /// <summary>
    /// キャンセルボタンを押した時のコールバック
    /// </summary>
    void OnClickCancel(GameObject go)
    {
        if (callbackFunction != null)
        {
            callbackFunction(false);
        }
        HKGameEngine.HideMessageWnd();
    }
}
