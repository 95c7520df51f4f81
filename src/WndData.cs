/*
 * Fixed description of one window, set only by the constructor. It holds the window ID, the prefab
 * name, the name of the WndBase subclass to create for the window, and whether the window takes
 * over the screen. A window that takes over hides other such windows when it is shown.
 */
using UnityEngine;

public class WndData {
    private WndDefine _wndDefineID;
    private string _prefabName;
    private string _bridgeWndClassName;
    private bool _occupy = true;// 현재 상태에서 격리되는지 ( ex) 시작화면에서는 오직 Start만. )

    public WndData(WndDefine defineID, string prefabName, string bridgeWndClassName, bool occupy)
    {
        _prefabName = prefabName;
        _wndDefineID = defineID;
        _bridgeWndClassName = bridgeWndClassName;
        _occupy = occupy;
    }

    #region Getter
    public WndDefine    DefineID                {  get { return _wndDefineID; } }
    public string       PrefabName              { get { return _prefabName; } }
    public string       BridgeWndClassName      { get { return _bridgeWndClassName; } }
    public bool         Occupy                  { get { return _occupy; } }
    #endregion
}
