/*
 * Logo window: when the alpha tween on the spLogo child finishes, FinishFade switches to the start
 * process.
 */
using UnityEngine;

public class aLogoWnd : WndBase {

    // contructor
    public aLogoWnd()
    {
    }

    protected override void V_Wnd_Init()
    {
        TweenAlpha tweenAlpha = CommonToolUnity.GetChildComponent<TweenAlpha>(_goMainObject, "spLogo");

        EventDelegate.Add(tweenAlpha.onFinished, FinishFade );
        
    }

    protected override void V_Wnd_Visible(bool visible)
    {
    }

    protected override void V_Wnd_Update()
    {
    }

    //----------------------------------------
    // local method

    void FinishFade()
    {
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.START); 
    }
}
