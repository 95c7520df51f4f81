/*
 * Keeps one spawned audio object per background-music ID and per effect ID, each placed under a
 * shared container object, and plays or stops the AudioSource component on that object when asked.
 * A subclass implements V_Audio_Init, which Audio_Init calls. That override must call SetGoMusic
 * before CreateBGMObject or CreateEffectObject, because CreateAudioGameObject places every new
 * instance under that container. Only one background track is tracked as current, and starting
 * another one stops the previous track first. IDs that were never registered are ignored, because
 * the lookup helpers return null for them.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AudioBaseMgr
{
    private Dictionary<MusicBGM, GameObject>    _dicBGM     = new Dictionary<MusicBGM, GameObject>();
    private Dictionary<MusicEffect, GameObject> _dicEffect  = new Dictionary<MusicEffect, GameObject>();
    /// <summary>
    /// While true, PlayMusic, PlayMusicForce and PlayEffect start no sound; StopMusic still works.
    /// </summary>
    private bool        _stopMusic  = false;
    private MusicBGM    _curBGMID   = MusicBGM.NONE; // 당장 재생 중인 배경 음악
    private GameObject  _goMusic;

    public AudioBaseMgr()
    {
        _stopMusic = false;
        _curBGMID = MusicBGM.NONE;
    }

    public void Audio_Init()
    {
        V_Audio_Init();
    }
    protected void SetGoMusic(GameObject goMusic)
    {
        _goMusic = goMusic;
    }
    protected abstract void V_Audio_Init();


    /// <summary>
    /// Unlike PlayMusic, this restarts the track even when bid is already current: the track is
    /// stopped and then played again from the start.
    /// </summary>
    public void PlayMusicForce(MusicBGM bid)
    {
        if (_curBGMID != MusicBGM.NONE)
        {
            StopMusic(_curBGMID);
        }

        AudioSource source = GetMusicAudio(bid);
        if (source != null && _stopMusic == false)
            source.Play();

        // Recorded even when no source was found or playback was blocked, so a later PlayMusic
        // with the same ID returns early.
        _curBGMID = bid;
    }
    public void PlayMusic(MusicBGM bid)
    {
        // Returning on a repeat request keeps the current track playing instead of restarting it.
        if (_curBGMID == bid)
        {
            return;
        }

        if (_curBGMID != MusicBGM.NONE)
        {
            // Only the tracked track is stopped; any other BGM started outside these methods keeps
            // playing.
            StopMusic(_curBGMID);
        }

        AudioSource source = GetMusicAudio(bid);
        if (source != null && _stopMusic == false)
            source.Play();

        _curBGMID = bid;
    }
    public void StopMusic(MusicBGM bid)
    {
        AudioSource source = GetMusicAudio(bid);
        if (source != null)
        {
            source.Stop();
        }
    }

    public void PlayEffect(MusicEffect eid)
    {
        if (_stopMusic)
            return;

        AudioSource source = GetEffectAudio(eid);
        if (source != null)
        {
            source.Play();
        }
    }

    // -----------------------------------------------------

    protected void CreateBGMObject(MusicBGM bid, Object prefab)
    {
        GameObject goMusic = CreateAudioGameObject(prefab);
        // Assigning by key replaces an earlier object for the same ID in the map; the earlier
        // GameObject is not destroyed here.
        _dicBGM[bid] = goMusic;

        AudioSource source = GetMusicAudio(bid);
        if (source != null)
        {
            // Stopped at once so the new object stays silent until PlayMusic or PlayMusicForce
            // asks for it.
            source.Stop();
        }
    }
    private AudioSource GetMusicAudio(MusicBGM bid)
    {
        if (_dicBGM.ContainsKey(bid) == false)
            return null;

        GameObject goMusic = _dicBGM[bid];
        AudioSource audio = goMusic.GetComponent<AudioSource>();
        return audio;
    }

    protected void CreateEffectObject(MusicEffect eid, Object prefab)
    {
        GameObject goEffect = CreateAudioGameObject(prefab);
        _dicEffect[eid] = goEffect;

        AudioSource source = GetEffectAudio(eid);
        if (source != null)
        {
            // Same as for music: a new effect stays silent until PlayEffect.
            source.Stop();
        }
    }
    private AudioSource GetEffectAudio(MusicEffect eid)
    {
        if (_dicEffect.ContainsKey(eid) == false)
            return null;

        GameObject goEffect = _dicEffect[eid];
        AudioSource audio = goEffect.GetComponent<AudioSource>();
        return audio;
    }

    // -----------------------------------------------------

    private GameObject CreateAudioGameObject(Object prefab)
    {
        GameObject goContainer = _goMusic;

        // Spawned at the container's world position, then parented, and its local position is
        // zeroed so it sits exactly on the container's origin.
        GameObject goInstance = (GameObject)GameObject.Instantiate(prefab, goContainer.transform.position, Quaternion.identity);
        goInstance.transform.parent = goContainer.transform;
        goInstance.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        return goInstance;
    }
}
