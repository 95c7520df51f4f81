/// <summary>
/// Game-wide enumerations for duck kinds, sound IDs, process IDs, window anchors and window IDs.
/// </summary>
public enum DuckDefine
{
    NORMAL          = 0,
    GIFT            = 1,
    DUCK_MAX_NUM    = 2,
}

public enum MusicBGM
{
    NONE    = 0,
}

public enum MusicEffect
{
    NONE    = 0,
    HIT     = 1,
}

public enum ProcID
{
    NONE    = 0,
    START   = 1,
    BATTLE  = 2,
    CLEAR   = 3,
    LOGO    = 4,
}

public enum WndAnchor
{
    CENTER  = 0,
    LEFT    = 1,
}

public enum WndDefine
{
    NONE    = 0,
    MSGBOX  = 1,
    START   = 2,
    PAUSE   = 3,
    BATTLE  = 4,
    CLEAR   = 5,
    WAIT    = 6,
    LOGO    = 7,
    /// <summary>
    /// MAX equals the count of window IDs listed above it, NONE included.
    /// </summary>
    MAX     = 8,
}
