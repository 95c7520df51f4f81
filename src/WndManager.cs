/*
 * Creates and controls UI windows on demand. InitWndManager must run first to find the UI anchor
 * and the prefab resource under "_GameEntry". InitWndData then registers a WndData for each window
 * and has the resource create its prefab. ShowWindow creates a window's object and script the
 * first time it is shown, hides other occupying windows, and marks the window visible. Windows
 * that call SetUIDirty are redrawn together in the next Update, which calls each queued window's
 * Wnd_Update once and then clears the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WndManager {
    private GameObject             _goGameEntry;
    private Transform _tfAnchorCenter;
    private Dictionary<WndDefine, WndData> _dicWndDatas              = new Dictionary<WndDefine, WndData>();
    private Dictionary<WndDefine, GameObject> _dicWinObject           = new Dictionary<WndDefine, GameObject>();
    private Dictionary<WndDefine, WndBase> _dicWndScript           = new Dictionary<WndDefine, WndBase>();
    private ResourcePrefab _resPrefab;
    /// <summary>
    /// Lets Update return at once when no window is queued.
    /// </summary>
    private bool _isNeedUpdate = false;// UI를 Update할지 확인함.

    /// <summary>
    /// IDs of windows waiting for a redraw; SetUIDirty keeps it free of duplicates.
    /// </summary>
    private List<WndDefine> _listWndUpdate = new List<WndDefine>();

    public WndManager()
    {
        _isNeedUpdate = false;
        _listWndUpdate.Clear();
    }


    public void InitWndManager()
    {
        _goGameEntry                 = GameObject.Find("_GameEntry");
        Transform tfGameEntry           = _goGameEntry.transform;
        Transform tf2dUIRoot            = tfGameEntry.FindChild("2dUIRoot"); // 현재 UIRoot게임 오브젝트에 Manual Width Heignt
        Transform tf2dUiCamera          = tf2dUIRoot.FindChild("2dUICamera");

        _tfAnchorCenter = tf2dUiCamera.FindChild("Anchor_Center");

        _resPrefab       = _goGameEntry.GetComponent<ResourcePrefab>();
    }
    public void InitWndData()
    {
        // Each ID is registered only once, because CreateWindowData ignores repeats. MSGBOX is the
        // only non-occupying window, so it can appear over the others.
        CreateWindowData(WndDefine.START,               "Panel_Start",          "aStartWnd",                true);
        CreateWindowData(WndDefine.MSGBOX,              "Panel_MsgBox",         "aMsgBoxWnd",               false);
        CreateWindowData(WndDefine.BATTLE,              "Panel_Battle",         "aBattleWnd",               true);
        CreateWindowData(WndDefine.CLEAR,               "Panel_Clear",          "aClearWnd",                true);
        CreateWindowData(WndDefine.PAUSE,               "Panel_Pause",          "aPauseWnd",                true);
        CreateWindowData(WndDefine.WAIT,                "Panel_Wait",           "aWaitWnd",                 true);
        CreateWindowData(WndDefine.LOGO,                "Panel_Logo",           "aLogoWnd",                 true);
    }

    public void Start()
    {
    }
    public void ApplicationQuit()
    {
    }


    public void Update ()
    {
        if(_isNeedUpdate == false)
        {
            return;
        }

        // Each queued window is redrawn whether or not it is currently visible.
        foreach(WndDefine wndDefine in _listWndUpdate)
        {
            WndBase wnd = GetWndScript(wndDefine);
            if (wnd != null)
                wnd.Wnd_Update();
        }

        _isNeedUpdate = false;
        _listWndUpdate.Clear();
    }
    public void ShowMessageWnd()
    {
        aMsgBoxWnd msgWnd = GetWindow(WndDefine.MSGBOX) as aMsgBoxWnd;
        if (msgWnd == null)
        {
            // Creates the message window on first use, so the second lookup finds its script.
            HKGameEngine.WndMgr.ShowWindow(WndDefine.MSGBOX);
            
            msgWnd = GetWindow(WndDefine.MSGBOX) as aMsgBoxWnd;
        }
        msgWnd.Show();
    }
    public void HideMessageWnd()
    {
        aMsgBoxWnd msgWnd = GetWindow(WndDefine.MSGBOX) as aMsgBoxWnd;
        if (msgWnd == null)
            return;

        msgWnd.Hide();
    }

    public void ShowWindow(WndDefine defineID)
    {
        WndData       wndData       = GetWndData(defineID);
        if (wndData == null)
        {
            return;
        }

        // Creation is lazy: the first show spawns the prefab and builds its script.
        if (!IsWndObjectExist(defineID)) // 공통적인 함수
        {
            CreateWindow(defineID);
        }
        
        GameObject goWindow    = GetWndObject(defineID);
        WndBase      wndScript     = GetWndScript(defineID);
        if (wndScript == null)
        {
            return;
        }

        // An already visible window returns here, before any other window is hidden.
        if (wndScript.IsVisible)
        {
            return;
        }

        // For example, showing PAUSE hides BATTLE, while showing MSGBOX leaves BATTLE on screen.
        if (wndData.Occupy)
        {
            HideAllOccupyWindow(); // Show 하고 전부 Hide한다..
        }

        // The script flag is set before the object is activated.
        wndScript.Wnd_Visible(true);// 윈도우가 보여짐
        goWindow.SetActive(true);
    }

    public void HideWindow(WndDefine defineID)
    {
        GameObject goWindow = GetWndObject(defineID);
        if (goWindow == null)
        {
            return;
        }

        WndBase wnd = GetWndScript(defineID);
        if (wnd == null)
        {
            return;
        }

        // Windows that are already hidden are left alone, so the hook is not called twice.
        if (wnd.IsVisible == false)
        {
            return;
        }

        wnd.Wnd_Visible(false);
        goWindow.SetActive(false);
    }

    public void SetUIDirty(WndDefine defineID)
    {
        _isNeedUpdate = true;
        if (_listWndUpdate.Contains(defineID) == false)
        {
            _listWndUpdate.Add(defineID);
        }
    }

    public WndBase GetWindow(WndDefine defineID)
    {
        return GetWndScript(defineID);
    }
        

    // 비표준 코드

    private void HideAllOccupyWindow() // Occupy가 true인 창들을 모두 Hide한다.
    {
        // Only windows created so far are checked; registered windows that were never shown are
        // skipped.
        foreach (KeyValuePair<WndDefine, GameObject> pair in _dicWinObject)
        {
            WndData wndData = _dicWndDatas[pair.Key];
            if (wndData != null && wndData.Occupy)
            {
                HideWindow(pair.Key);
            }
        }

    }
    private void HideAllWindow()
    {
        foreach (KeyValuePair<WndDefine, GameObject> pair in _dicWinObject)
        {
            HideWindow(pair.Key);
        }
    }

    private void DestroyAllWindow() // 실무에서는 씬 이동할때가 아니면 절대 사용 불가능
    {

    }
    private void DestroyWindow(WndDefine defineID)
    {
    }

    private GameObject CreateWindow(WndDefine defineID)
    {
        if (IsWndDataExist(defineID) == false)
        {
            return null;
        }

        UnityEngine.Object prefabWnd = _resPrefab.GetWndPrefab(defineID);
        // Spawned at the anchor, then parented, and its scale is reset to 1 so it keeps the
        // prefab's size under the anchor.
        GameObject newGoWindow = GameObject.Instantiate(prefabWnd, _tfAnchorCenter.position, Quaternion.identity) as GameObject;
        newGoWindow.transform.parent = _tfAnchorCenter;
        newGoWindow.transform.localScale = new Vector3(1, 1, 1);
        _dicWinObject[defineID]     = newGoWindow;

        CreateWindowScript(defineID, newGoWindow);

        return newGoWindow;
    }
    private void CreateWindowScript(WndDefine defineID, GameObject newGoWindow)
    {
        if (IsWndDataExist(defineID) == false)
        {
            return;
        }

        WndData wndData = _dicWndDatas[defineID];
        // Type.GetType with a bare name searches only the calling assembly and the core library,
        // so the class name has to match a type there exactly, with no namespace.
        Type oType = Type.GetType(wndData.BridgeWndClassName); // 클래스 이름으로 타입을 찾음
        if (oType == null)
        {
            oType = typeof(WndBase);
        }

        // Activator needs a public parameterless constructor on the named class.
        WndBase newWnd = (WndBase)Activator.CreateInstance(oType); // 바인딩

        newWnd.SetMainObject(newGoWindow);
        newWnd.SetDefineID(defineID);
        // Root object and ID are set before Wnd_Init, because subclass init reads the root object
        // to find child controls.
        newWnd.Wnd_Init();

        _dicWndScript[defineID] = newWnd;
    }

    private void CreateWindowData(WndDefine defineID, string prefabName, string bridgeWndClassName, bool occupy)
    {
        if (IsWndDataExist(defineID))
        {
            return;
        }

        WndData newData = new WndData(defineID, prefabName, bridgeWndClassName, occupy);
        _dicWndDatas[defineID] = newData;

        // The resource object builds the prefab for this entry; CreateWindow later fetches it by
        // ID.
        _resPrefab.CreateWndPrefab(newData);
    }

    private WndBase GetWndScript(WndDefine defineID)
    {
        WndBase script;
        // Unknown IDs give null rather than throwing, which ShowWindow and HideWindow rely on to
        // return early.
        if (_dicWndScript.TryGetValue(defineID, out script))
        {
            return script;
        }
        return null;
    }
    private WndData GetWndData(WndDefine defineID)
    {
        WndData wndData;
        if (_dicWndDatas.TryGetValue(defineID, out wndData))
        {
            return wndData;
        }
        return null;
    }
    private bool IsWndDataExist(WndDefine defineID)
    {
        if (GetWndData(defineID) != null)
        {
            return true;
        }

        return false;
    }
    private GameObject GetWndObject(WndDefine defineID)
    {
        GameObject wndGameObject;
        if (_dicWinObject.TryGetValue(defineID, out wndGameObject))
        {
            return wndGameObject;
        }

        return null;
    }
    private bool IsWndObjectExist(WndDefine defineID)
    {
        if (GetWndObject(defineID) != null)
        {
            return true;
        }

        return false;
    }
}
