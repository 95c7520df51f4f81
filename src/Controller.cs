/*
 * Holds the scene objects, the prefab resource component and the running score for the game. Init
 * must run once before the properties are read, because it finds every object by name and stores
 * the result in a field. The static tuning values are public and writable, so any code can change
 * them for all readers, and this class reads none of them. Score changes go through AddScore,
 * which also marks the BATTLE window dirty, and ResetGame sets the score back to zero.
 */
using UnityEngine;

public class Controller  {
    private GameObject _goARCamera;
    private GameObject _goGameEntry;
    private GameObject _goARCamera2;
    private GameObject _goBulletContainer;

    private GameObject _goImageTarget;

    private ResourcePrefab _resPrefab;

    private int _score;


    //參數
    public static string PICTURE_HTTP = "http://picture.example/target";

    public static int GAME_TIME_SEC = 30;
    public static int BULLET_LIFE_SEC = 5;
    public static int BULLET_SPEED = 420 ;
    public static int DUCK_GIFT_PROB = 10;
	public static int DUCK_LIFE_SEC = 15 ;
	public static float DUCK_MAKE_SEC = 0.7F ;
	public static int DUCK_MAX_NUM = 15;
	

	public static int DUCK_SPEED_NORMAL_LOW = 20;
	public static int DUCK_SPEED_NORMAL_HIGH = 35;
	public static int DUCK_SPEED_GIFT_LOW = 30;
	public static int DUCK_SPEED_GIFT_HIGH = 45;
	
	public static int DUCK_SCORE_NORMAL = 10;
	public static int DUCK_SCORE_GIFT = 25;
	
	public static float DUCK_SIZE = 0.3F;

    public void Init()
    {
        // GameObject.Find returns only active objects, so Init must run while ARCamera, _GameEntry
        // and ImageTarget are active, or their fields stay null.
        _goARCamera = GameObject.Find("ARCamera");
        _goGameEntry = GameObject.Find("_GameEntry");
        _resPrefab = _goGameEntry.GetComponent<ResourcePrefab>();

        // BulletContainer is found as a child of this Camera child, so bullets placed under it
        // move with the AR camera's transform.
        _goARCamera2 = _goARCamera.transform.FindChild("Camera").gameObject;

		_goBulletContainer = _goARCamera2.transform.FindChild("BulletContainer").gameObject;

        _goImageTarget = GameObject.Find("ImageTarget");
        _score = 0;
    }

	public GameObject ImageTarget
	{
		get{
			return _goImageTarget;
		}
	}

	public GameObject BulletContainer
	{
		get{ return _goBulletContainer; }
	}

    public ResourcePrefab ResPrefab
    {
        get{ return _resPrefab;	}
    }

    public GameObject ARCamera2
    {
        get{	return _goARCamera2; }
    }

    public void ShowARCamera()
    {
		_goARCamera.SetActive(true)	;
    }

    public void HideARCamera()
    {
		_goARCamera.SetActive(false)	;
    }

    public ProcBattle GetProcBattle()
    {
		// The as cast also yields null when the stored proc is not a ProcBattle; after the
		// warning, callers still get that null back.
		ProcBattle proc = HKGameEngine.ProcMgr.GetProc(ProcID.BATTLE) as ProcBattle;
        if(  proc == null  )
        {
            Debug.LogWarning( "GetProcBattle = null" );
        }
        return proc;
    }

    public void ResetGame()
    {
        _score = 0;
    }

    public int GetScore()
    {
        return _score;
    }

    public void AddScore( int addScore )
    {
        // There is no bound check, so a negative addScore lowers the total; every call flags the
        // BATTLE window dirty, even when addScore is 0.
        _score += addScore;
		HKGameEngine.WndMgr.SetUIDirty( WndDefine.BATTLE );
    }
}
