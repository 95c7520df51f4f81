/*
 * Drives the battle flow as a state machine that moves one step per fixed update. onFixUpdate
 * first pushes the elapsed game seconds to the battle process while a game runs, then calls the
 * handler for the current status, and that handler sets the next status. The usual path goes from
 * START to WAIT, where it idles until onGoGame sets GAME_START. It then alternates between GAME
 * and MAKE_DUCK until the game time runs out, and CLEAR switches to the clear process. Pausing
 * saves the prior status and the pause start. Ending a pause moves the game start forward by the
 * paused span and returns to WAIT, so paused time is not counted.
 */
using System;
using UnityEngine;

public class TimeManager {
    public enum Status
    {
        NONE,
        CLEAR,
        START,      // 초기 초기화
        GAME,       // 게임 중
        MAKE_DUCK,  // 오리 생성
        WAIT,       // 게임 시작 대기
        GAME_START, // 게임 시작
        PAUSE_START,    // 정지 시작
        PAUSE_END,    // 정지 끝
        PAUSE_ING,  // 정지 중
    }

    private Status _status;
    /// <summary>
    /// Start of the current game in wall-clock time; OnPauseEnd moves it forward by each pause's
    /// length.
    /// </summary>
    private DateTime _timeGame;
    /// <summary>
    /// Time of the last duck spawn, checked against Controller.DUCK_MAKE_SEC in OnGame.
    /// </summary>
    private DateTime _timeMakeDuck;
    private DateTime _timePauseStart;
    /// <summary>
    /// Lets OnGameStart tell a resume after a pause apart from a fresh start; ResetData clears it,
    /// so RestartGame begins a fresh game.
    /// </summary>
    private Status _statusBeforePause;

    public TimeManager()
    {
        ResetData();
    }

    #region Get, Set
    public Status GameStatus
    {
        get { return _status; }
    }
    private void SetStatus(Status status)
    {
        _status = status;
    }
    #endregion

    public void onInit()
    {
        ResetData();
    }
    public void onStartGame()
    {
        SetStatus(Status.START);
    }
    public void onGoGame()
    {
        SetStatus(Status.GAME_START);
    }

    public void onSetPause(bool pause)
    {
        if (pause)
        {
            // Saved before switching, so a later GAME_START can resume a running game instead of
            // starting over.
            _statusBeforePause = _status;
            SetStatus(Status.PAUSE_START);
        }
        else
        {
            SetStatus(Status.PAUSE_END);
        }
    }

    public void onFixUpdate()
    {
        // 진행시간
        if (IsInGameTime())
        {
            TimeSpan timeGap = DateTime.Now - _timeGame;

            // Skipped when no battle process is registered.
            ProcBattle procBattle = HKGameEngine.ProcMgr.GetProc(ProcID.BATTLE) as ProcBattle;
            if (procBattle != null)
            {
                // Truncated to whole seconds, so 12.9 s of play shows as 12.
                procBattle.TimeElapsed = (int)(timeGap.TotalSeconds);
                HKGameEngine.WndMgr.SetUIDirty(WndDefine.BATTLE);
            }
        }

        // A status set by a handler takes effect on the next fixed update, so for example START
        // reaches WAIT's handler only one step later.
        switch (_status)
        {
            case Status.START:
                {
                    OnStart();
                    break;
                }
            case Status.WAIT:
                {
                    OnWait();
                    break;
                }
            case Status.GAME_START:
                {
                    OnGameStart();
                    break;
                }
            case Status.GAME:
                {
                    OnGame();
                    break;
                }
            case Status.MAKE_DUCK:
                {
                    OnMakeDuck();
                    break;
                }
            case Status.PAUSE_START:
                {
                    OnPauseStart();
                    break;
                }
            case Status.PAUSE_END:
                {
                    OnPauseEnd();
                    break;
                }
            case Status.PAUSE_ING:
                {
                    OnPauseIng();
                    break;
                }
            case Status.CLEAR:
                {
                    OnClear();
                    break;
                }
            default:
                {
                    OnNone();
                    break;
                }
        }
    }

    private bool IsInGameTime()
    {
        // Only GAME and MAKE_DUCK count as play, so the elapsed display freezes during WAIT and
        // during a pause.
        switch (_status)
        {
            case Status.GAME:
            case Status.MAKE_DUCK:
                return true;
            default:
                return false;
        }
    }
    private void OnStart()
    {
        SetStatus(Status.WAIT);
    }
    private void OnWait()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.WAIT);

        if (ProcBattle.ARFound)
        { 
            HKGameEngine.WndMgr.SetUIDirty(WndDefine.WAIT);
            SetStatus(Status.WAIT);
        }
        else
        {
            // Refreshes the window too, so that losing the picture hides Go again.
            HKGameEngine.WndMgr.SetUIDirty(WndDefine.WAIT);
            SetStatus(TimeManager.Status.WAIT);
        }
    }

    private void OnGameStart()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.BATTLE);

        // After a pause, status goes to WAIT and then back here through onGoGame. A game that was
        // running keeps its shifted start time and goes straight to GAME.
        if ((_statusBeforePause == Status.GAME) || (_statusBeforePause == Status.MAKE_DUCK))
        {
            SetStatus(Status.GAME);
        }
        else
        {
            // Fresh game: the clock starts now, the duck containers are created, and the first
            // duck spawns on the next step.
            _timeGame = DateTime.Now;

            ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
            procBattle.CreateDuckContainer();
            SetStatus(Status.MAKE_DUCK);
        }
    }
    private void OnGame()
    {
        // End of game is checked before spawning, so no duck spawns on the step when time runs
        // out.
        if (HKGameEngine.IsTimeout(_timeGame, Controller.GAME_TIME_SEC))
        {
            SetStatus(Status.CLEAR);
            return;
        }

        // Once Controller.DUCK_MAKE_SEC has passed since the last spawn, the next step spawns a
        // duck.
        if (HKGameEngine.IsTimeout(_timeMakeDuck, Controller.DUCK_MAKE_SEC))
        {
            SetStatus(Status.MAKE_DUCK);
            return;
        }

        SetStatus(Status.GAME);
    }
    private void OnNone()
    {
    }

    private void OnMakeDuck()
    {
        ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
        DuckDefine duckDefine = procBattle.GetMakeDuckDefine();
        procBattle.MakeDuck(duckDefine);

        // The spawn interval counts from this duck.
        _timeMakeDuck = DateTime.Now;
        SetStatus(Status.GAME);
    }

    private void OnPauseStart()
    {
        HKGameEngine.WndMgr.ShowWindow(WndDefine.PAUSE);
        _timePauseStart = DateTime.Now;

        SetStatus(Status.PAUSE_ING);
    }
    private void OnPauseEnd()
    {
        TimeSpan timeGap = DateTime.Now - _timePauseStart;
        // For example, a game starts at t=0 and is paused from t=20 to t=50. _timeGame becomes
        // t=30, so at t=60 the elapsed time reads 30 s.
        _timeGame = _timeGame.Add(timeGap);

        // Returns to WAIT rather than GAME; play goes on only after onGoGame is called again.
        SetStatus(Status.WAIT);
    }
    private void OnPauseIng()
    {
        SetStatus(Status.PAUSE_ING);
    }

    private void OnClear()
    {
        HKGameEngine.ProcMgr.SwitchToProc(ProcID.CLEAR);
    }

    private void ResetData()
    {
        _status = Status.NONE;
        _statusBeforePause = Status.NONE;
        _timeMakeDuck = DateTime.Now;
    }
}
