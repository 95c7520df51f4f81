/*
 * Base for UI windows. WndManager sets the root object and window ID, then calls Wnd_Init,
 * Wnd_Visible and Wnd_Update, and each of these forwards to the subclass hook. Wnd_Visible records
 * the new visibility before its hook runs. SetUIDirty queues this window for the manager's next
 * batched Update.
 */
using UnityEngine;

public abstract class WndBase {

    protected GameObject _goMainObject;
    protected WndDefine _defineID;
    
    private bool _isVisible = false;    // 창이 불려진 상태인가? (창이 닫힌상태에서 Update로 Update만 최신화가 되면 오류가 생긴다.)

    public void SetMainObject(GameObject mainObject)
    {
        _goMainObject = mainObject;
    }
    public void SetDefineID(WndDefine defineID)
    {
        _defineID = defineID;
    }

    public bool IsVisible
    {
        get { return _isVisible; }
    }

    // abstract function ------------------------

    protected abstract void V_Wnd_Init();
    protected abstract void V_Wnd_Visible(bool visible);
    protected abstract void V_Wnd_Update();

    public void Wnd_Init()
    {
        V_Wnd_Init();
    }
    public void Wnd_Visible(bool visible)
    {
        // Set before the hook, so the subclass already sees the new value through IsVisible.
        _isVisible = visible;
        V_Wnd_Visible(visible);
    }
    public void Wnd_Update()
    {
        V_Wnd_Update();
    }

    // common function --------------------------

    protected void SetUIDirty()
    {
        // Queues this window; the redraw happens in WndManager.Update, not here.
        HKGameEngine.WndMgr.SetUIDirty(_defineID);
    }

    protected void SetLabelInt(UILabel label, int num)
    {
        // Joining with an empty string turns the int into its decimal text, for example 42 becomes
        // "42".
        label.text = "" + num;
    }
    protected void SetLabelString(UILabel label, string str)
    {
        label.text = str;
    }
}
