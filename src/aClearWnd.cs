/*
 * Result window shown after a round. On each update it reads the current score and merges it with
 * the two records stored in PlayerPrefs. It then shows the score and the top two values and writes
 * those two back. The restart button switches to the battle process. The return button switches to
 * the start process and then shows an interstitial ad.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class aClearWnd : WndBase {

    private UILabel _lbScore;
    private UILabel _lbLastScore1;
    private UILabel _lbLastScore2;

    private int     _score;

    /// <summary>
    /// On each pass this holds the two stored records plus the current score, so it has three
    /// entries before sorting.
    /// </summary>
    private List<int>       _listRecordOld = new List<int>();
    /// <summary>
    /// The same values sorted highest first; entries 0 and 1 become the records that are shown and
    /// saved.
    /// </summary>
    private List<int>       _listRecordNew = new List<int>();

    // contructor
    public aClearWnd()
    {
    }

    protected override void V_Wnd_Init()
    {
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnRestart", OnClickRestart);
        CommonTool.SetButtonObjectClickEvent(_goMainObject, "btnReturn", OnClickReturn);

        _lbScore        = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbScore");
        _lbLastScore1   = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbLastScore_1");
        _lbLastScore2   = CommonTool.GetChildComponent<UILabel>(_goMainObject, "lbLastScore_2");
        
    }

    protected override void V_Wnd_Visible(bool visible)
    {
        // ＵＩの更新の遅延対策
        if( visible)
        {
            SetUIDirty();
        }
    }

    protected override void V_Wnd_Update()
    {
        _score      = HKGameEngine.GameCtrl.GetScore();

        // Example: stored records 100 and 30 with a score of 50 give [100, 30, 50], which sorts to
        // [100, 50, 30]; the labels show 100 and 50, and those two are saved.
        HandleScoreRecord();

    }



    //----------------------------------------
    // local method

    /// <summary>
    /// リスタートボタン押したの場合のコールバック
    /// </summary>
    /// <param name="button"></param>
    void OnClickRestart(GameObject button)
    {
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.BATTLE);
    }

    /// <summary>
    /// タイトルボタン押したの場合のコールバック
    /// </summary>
    /// <param name="button"></param>
    void OnClickReturn(GameObject button)
    {
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.START);
        // Needs an active object named goAdInterstitial with an AdInterstitial component in the
        // scene.
        AdInterstitial ad = GameObject.Find("goAdInterstitial").GetComponent<AdInterstitial>();
        ad.ShowInterstitial();
    }

    void HandleScoreRecord()
    {
        // Cleared first so that repeated passes do not pile old values into the list.
        _listRecordOld.Clear();

        ReadScore();

        _listRecordOld.Add(_score);

        ListSorting();

        ShowScore();

        Save();
    }

    void ReadScore()
    {
        // A missing key reads as 0, so the first clear compares the score against two zeros.
        _listRecordOld.Add(PlayerPrefs.GetInt("Record_1", 0));
        _listRecordOld.Add(PlayerPrefs.GetInt("Record_2", 0));
    }

    void ListSorting()
    {
        _listRecordNew.Clear();

        _listRecordNew = _listRecordOld.OrderByDescending(x => x).ToList();
    }

    void ShowScore()
    {
        SetLabelInt(_lbScore,       _score);
        SetLabelInt(_lbLastScore1,  _listRecordNew[0]);
        SetLabelInt(_lbLastScore2,  _listRecordNew[1]);
    }

    void Save()
    {
        SaveScore();
        SaveAllClear();
    }

    void SaveScore()
    {
        PlayerPrefs.SetInt("Record_1", _listRecordNew[0]);
        PlayerPrefs.SetInt("Record_2", _listRecordNew[1]);
    }

    void SaveAllClear()
    {
    }
}
