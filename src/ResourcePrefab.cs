/*
 * Loads prefabs and audio from Resources and hands them out through getters keyed by enum or name.
 * In Awake it loads the bullet, the duck container, two duck kinds, one hit sound effect and one
 * atlas. Window prefabs load only when CreateWndPrefab is called. Dictionary entries are stored
 * only for loads that succeed, so getters return null for anything missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcePrefab : MonoBehaviour {
	
	Object					_objPrefabBullet;
	
	Object					_objPrefabDuckContainer;
	
	Dictionary<WndDefine,   Object> _dicWndPrefab   = new Dictionary<WndDefine, Object>();   
	Dictionary<string,      Object> _dicAtlasPrefab = new Dictionary<string, Object>();   
	Dictionary<DuckDefine,  Object> _dicDuckPrefab   = new Dictionary<DuckDefine, Object>();   
	Dictionary<MusicBGM,    Object> _dicBGMPrefab   = new Dictionary<MusicBGM, Object>();   
	Dictionary<MusicEffect, Object> _dicMEffectPrefab   = new Dictionary<MusicEffect, Object>();   
	
	
	// Use this for initialization
	void Awake () {
		
		// These paths are relative to a Resources folder, and the results are stored even if Load
		// returned null.
		_objPrefabBullet = Resources.Load("bullet/Bullet");
		
		_objPrefabDuckContainer = Resources.Load("duck/DuckContainer");
		
		CreateDuckPrefab(DuckDefine.NORMAL, "ZomBear");   
		CreateDuckPrefab(DuckDefine.GIFT, "ZomBunny");   

        CreateMusicPrefab();

        CreateAtlasPrefab();
	}

	public void CreateWndPrefab(WndData winData)
	{
		// Call this for an id before GetWndPrefab; calling it again for the same DefineID
		// overwrites the earlier prefab.
		Object objPrefab = Resources.Load("gui_prefabs/" + winData.PrefabName);
		if (objPrefab != null)
		{
			_dicWndPrefab[winData.DefineID] = objPrefab;		
		}
	}
	
	
	public Object GetWndPrefab(WndDefine defineID)
	{
		Object getObject;
		// This returns null for ids never passed to CreateWndPrefab and for ids whose load failed.
		if (_dicWndPrefab.TryGetValue(defineID , out getObject)){
			return getObject;
		}
		return null;
	}

    void CreateAtlasPrefab()
    {
        CreateAtlasPrefab("Mobile Cartoon GUI Green");
    }
    void CreateAtlasPrefab(string prefabName)
    {
        Object objPrefab = Resources.Load("atlas/" + prefabName);
        if (objPrefab != null)
        {
            _dicAtlasPrefab[prefabName] = objPrefab;
        }
    }

    public UIAtlas GetAtlasPrefab(string prefabName)
    {
        Object getObject;
        if (_dicAtlasPrefab.TryGetValue(prefabName, out getObject))
        {
            // The cast requires the stored asset to be a GameObject prefab, and GetComponent gives
            // null if that prefab has no UIAtlas.
            GameObject objTmp = (GameObject)_dicAtlasPrefab[prefabName];
            UIAtlas atlas = objTmp.GetComponent<UIAtlas>();
            return atlas;
        }
        return null;
    }

    void CreateMusicPrefab()
    {
        CreateMusicEffectPrefab(MusicEffect.HIT, "e_hit");
    }

    void CreateMusicBGMPrefab(MusicBGM bid, string name)
    {
        Object objPrefab = Resources.Load("audio/" + name);
        if (objPrefab != null)
        {
            _dicBGMPrefab[bid] = objPrefab;
        }
    }
    void CreateMusicEffectPrefab(MusicEffect eid, string name)
    {
        Object objPrefab = Resources.Load("audio/" + name);
        if (objPrefab != null)
        {
            _dicMEffectPrefab[eid] = objPrefab;
        }
    }

    public Object GetMusicBGMPrefab(MusicBGM bid)
    {
        if (_dicBGMPrefab.ContainsKey(bid))
        {
            return _dicBGMPrefab[bid];
        }
        return null;
    }
    public Object GetMusicEffectPrefab(MusicEffect eid)
    {
        if (_dicMEffectPrefab.ContainsKey(eid))
        {
            return _dicMEffectPrefab[eid];
        }
        return null;
    }


    public Object GetDuckPrefab(DuckDefine duckDefine)
    {
        // Only NORMAL and GIFT are loaded in Awake, so any other DuckDefine returns null here.
        if (_dicDuckPrefab.ContainsKey(duckDefine))
        {
            return _dicDuckPrefab[duckDefine];
        }
        return null;
    }

    public Object GetDuckContainerPrefab()
    {
        return _objPrefabDuckContainer;
    }

    void CreateDuckPrefab(DuckDefine duckDefine, string name)
    {
        // Duck prefabs come from the char folder under Resources, and a failed load leaves no
        // entry for that define.
        Object objPrefab = Resources.Load("char/" + name);
        if (objPrefab != null)
        {
            _dicDuckPrefab[duckDefine] = objPrefab;
        }
    }
    public Object GetBulletPrefab()
    {
        return _objPrefabBullet;
    }
}
