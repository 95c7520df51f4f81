/*
 * Sets up the game's audio: it takes the prefab resource from the game controller, uses the scene
 * object named "MusicContainer" as the parent for audio objects, and registers only the HIT
 * effect.
 */
using UnityEngine;

public class AudioManager : AudioBaseMgr {

    private ResourcePrefab _resPrefab;

    public AudioManager()
    {
    }
    protected override void V_Audio_Init()
    { 
        _resPrefab = HKGameEngine.GameCtrl.ResPrefab;

        GameObject goMusic = GameObject.Find("MusicContainer");
        // Has to run before CreateEffectObject, which places the new instance under this
        // container.
        SetGoMusic(goMusic);

        CreateEffectObject(MusicEffect.HIT, _resPrefab.GetMusicEffectPrefab(MusicEffect.HIT) );
    }
}
