/*
 * Plays background music and sound effects through one scene-placed AudioMgr, whose static methods
 * all reach the instance stored in Awake. A sound id is looked up as a SoundTemplateVO. Background
 * music starts at once, while effects are queued in toPlayList and LateUpdate starts one of them
 * per frame. Each AudioSource is wrapped in an AudioInfo that records the template and short file
 * name it was last given. If the clip is not yet in clipDict, the AudioInfo waits, and
 * LoadSoundFileOver plays the clip when AssetBundleLoader reports it loaded. The music and effect
 * switches are kept in the PlayerPrefs keys "Music" and "Voice".
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class AudioMgr : MonoBehaviour
{
    public AudioSource BackGroundAudioMusic;
    public List<AudioSource> voiceList;

    private bool musicOn = true; //背景音乐是否打开
    private bool voiceOn = true; //游戏音效是否开启

    private static AudioMgr instance = null;

    public const float MUSIC_PLAY_INTERVAL = 3.0f;

    public const int MUSIC_PVPBATTLE = 100003;
    public const int MUSIC_CITY = 100004;
    public const int MUSIC_PVPCITY = 100005;

    public const int SOUND_WIN = 18;
    public const int SOUND_LOSE = 35;

    public const int SOUND_MONSTER_DEAD1 = 22;
    public const int SOUND_MONSTER_DEAD2 = 23;
    public const int SOUND_MONSTER_DEAD3 = 24;
    public const int SOUND_MONSTER_DEAD4 = 25;

    public const int SOUND_ENDPOINT_HURT = 10000;

    public const int SOUND_ENDPOINT_VOICE_NUM = 3;
    public const int SOUND_ENDPOINT_VOICE1 = 10001;
    public const int SOUND_ENDPOINT_VOICE2 = 10002;
    public const int SOUND_ENDPOINT_VOICE3 = 10003;

    public const int SOUND_PVE_START = 27;
    public const int SOUND_PVP_START = 34;

    public const int AUDIOID_BUTTON = 200001;
    public const int AUDIOID_TAB = 200002;

    public const int AUDIOID_HERO_LEVELUP = 200003;

    public const int AUDIOID_EQUIP_STRENGTH = 200004;
    public const int AUDIOID_EQUIP_REFINE = 200005;
    public const int AUDIOID_ORNAMENT_STRENGTH = 200006;
    public const int AUDIOID_ORNAMENT_REFINE = 200007;
    public const int AUDIOID_ORNAMENT_COMPOSS = 200008;


    public const int AUDIOID_RECRUIT_ANIMATION = 200009;
    public const int AUDIOID_RECRUIT_ROLL = 200010;
    public const int AUDIOID_RECRUIT_GETGREETONE = 200011;

    public const int AUDIOID_TURNCARD = 200012;

    public const int AUDIOID_ARENA_RUNKUP = 200013;
    public const int AUDIOID_ARENA_RUNK_BREAK = 200014;

    public const int AUDIOID_DRAW_ROLLER = 200017;

    // 点击喂食	
    public const int SOUND_CLICKFEED = 28;

    /// <summary>
    /// Pairs one AudioSource with the template and short file name last assigned to it, so
    /// GetAudioInfo can compare solo groups and priorities and the load callback can find which
    /// source is waiting for a clip.
    /// </summary>
    public class AudioInfo
    {
        public AudioSource source;
        public string filename;
        public SoundTemplateVO temp;

        public bool isWaiting = false;

        /// <summary>
        /// Stops whatever the source was playing and applies the template's volume and priority
        /// before starting the new clip; temp must already be set, which PlayAudioClip does before
        /// calling this.
        /// </summary>
        public void Play(AudioClip clip)
        {
            isWaiting = false;

            this.source.Stop();
            source.volume = temp.soundVolume;
            source.priority = temp.priority;
            source.clip = clip;
            source.Play();
        }

        public void Wait()
        {
            isWaiting = true;
        }

        /// <summary>
        /// True only while a load is pending for this exact short file name, so a finished load of
        /// another file never starts on this source.
        /// </summary>
        public bool IsWait(string assetName)
        {
            return (isWaiting && (this.filename == assetName));
        }
    }

    private static List<AudioInfo> audioInfoList = new List<AudioInfo>();
    private static AudioInfo audioInfoBg;
    /// <summary>
    /// Loaded clips keyed by short file name and shared by all sources; entries stay until
    /// ClearAudioMgr releases their asset reference counts.
    /// </summary>
    private static Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();

    void Awake()
    {
        // Every static method dereferences instance, so calling them before Awake throws.
        instance = this;
        LoadPrefs ();
        Init ();
    }

    void OnDestory()
    {
        instance = null;
        SavePrefs ();
    }
  
    void Init()
    {
        // Cleared first because the list is static and would otherwise still hold the sources of
        // an earlier AudioMgr.
        audioInfoList.Clear();

        for (int i = 0; i < voiceList.Count; ++i)
        {
            AudioInfo ai = new AudioInfo();
            ai.source = voiceList[i];
            audioInfoList.Add(ai);
        }

        audioInfoBg = new AudioInfo();
        audioInfoBg.source = this.BackGroundAudioMusic;
    }

    /// <summary>
    /// Drops the clip references held by the sources and releases every cached clip through
    /// AssetBundleLoader; afterwards clipDict is empty and each later play loads its clip again.
    /// </summary>
    public static void ClearAudioMgr()
    {
        instance.BackGroundAudioMusic.clip = null;
        foreach (AudioInfo ai in audioInfoList)
        {
            ai.source.clip = null;
            ai.temp = null;
            ai.filename = null;
        }

        foreach (string key in clipDict.Keys)
        {
            AssetBundleLoader.RemoveAssetRefCount(key, true);
        }

        clipDict.Clear();
    }

    void LoadPrefs()
    {
        // Missing keys default to 1, so both switches start on.
        musicOn = PlayerPrefs.GetInt("Music", 1) == 1 ?true:false;
        voiceOn = PlayerPrefs.GetInt("Voice", 1) == 1 ?true:false;
    }

    void SavePrefs()
    {
        PlayerPrefs.SetInt("Music", musicOn?1:0);
        PlayerPrefs.SetInt("Voice", voiceOn?1:0);
        PlayerPrefs.Save();
    }

    public static bool GetVoiceOnOff
    {
        get
        {
            return instance.voiceOn;
        }
    }

    public static void SetVoiceOnOff(bool on)
    {
        instance.voiceOn = on;
        // Also drives NGUITools.soundVolume, so UI sounds follow the same switch.
        NGUITools.soundVolume = on?1:0;
        instance.SavePrefs();
    }

    public static bool GetMusicOnOff
    {
        get
        {
            return instance.musicOn;
        }
    }

    public static void SetMusicOnOff(bool on)
    {
		instance.musicOn = on;
		instance.SavePrefs ();
		// Pausing rather than stopping lets the current track resume where it left off when music
		// is switched back on.
		if (instance.musicOn) 
		{
			instance.BackGroundAudioMusic.Play ();
		} 
		else 
		{
			instance.BackGroundAudioMusic.Pause ();
		}
    }

    /// <summary>
    /// Returns false for id 0, music off, an unknown template or a template without a file name;
    /// true means the clip either started or its load was requested.
    /// </summary>
    public static bool PlayBackGround(int musicId)
    {
        if (musicId == 0)
        {
            return false;
        }

        if (!instance.musicOn)
        {
            return false;
        }

        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(musicId, true);
        if (temp == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(temp.soundName))
        {
            Debug.LogError("MusicName Is Not Exist：" + temp.soundName);
            return false;
        }

        //防止重复点击音效开关导至有一首歌曲多次播放的现像
        instance.PlayAudioClip(audioInfoBg, temp);

        return true;
    }

    /// <summary>
    /// Pending effect templates, at most one entry per template object; LateUpdate starts and
    /// removes the head entry each frame.
    /// </summary>
    static List<SoundTemplateVO> toPlayList = new List<SoundTemplateVO>();
    public static bool PlaySound(int soundId)
    {
        if (soundId == 0)
        {
            return false;
        }

        //音效开关未开
        if(!instance.voiceOn)
        {
            return false;
        }

        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
        if (temp == null)
        {
            return false;
        }

        // Compares by reference, so asking for the same template twice before it starts gives one
        // playback, and the second call still returns true.
        foreach (SoundTemplateVO s in toPlayList)
        {
            if (s == temp)
            {
                return true;
            }
        }

        toPlayList.Add(temp);

        return true;
    }

    void LateUpdate()
    {
        // While effects are switched off the queue is left as it is, so entries already queued
        // play once effects are switched back on.
        if (instance.voiceOn)
        {
            if (toPlayList.Count > 0)
            {
                // For example, three different effects requested in one frame start on three
                // consecutive frames.
                PlaySound(toPlayList[0]);
                toPlayList.RemoveAt(0);
            }
        }
    }

    public static bool PlaySound(SoundTemplateVO soundTemp)
    {
        if (!string.IsNullOrEmpty(soundTemp.soundName))
        {
            AudioInfo audioInfo = GetAudioInfo(soundTemp);
            if (audioInfo != null)
            {
                instance.PlayAudioClip(audioInfo, soundTemp);
                return true;
            }
        }

        return false;
    }



    // process same and priority
    private static AudioInfo GetAudioInfo(SoundTemplateVO soundTemp)
    {
        // Picks a source in three passes. First, a positive solo value groups sounds that must not
        // overlap: a source already assigned a template with the same solo value is reused, so the
        // new sound cuts off the old one.
        if (soundTemp.solo > 0)
        {
            for (int i = 0; i < audioInfoList.Count; ++i)
            {
                AudioInfo audioInfo = audioInfoList[i];
                if (audioInfo.temp != null)
                {
                    if (audioInfo.temp.solo == soundTemp.solo)
                    {
                        return audioInfo;
                    }
                }
            }
        }

        // Second pass: the first source that is not playing.
        for (int i = 0; i < audioInfoList.Count; ++i)
        {
            AudioInfo audioInfo = audioInfoList[i];
            if (!audioInfo.source.isPlaying)
            {
                return audioInfo;
            }
        }


        // Third pass, when all sources are busy: in Unity a larger priority number means less
        // important, so this takes the busy source with the largest number above the new sound's.
        // For example, new 64 against busy 32, 128 and 200 picks 200; if none exceeds 64, null is
        // returned and the sound is dropped.
        AudioInfo finalAudioInfo = null;
        int priority = soundTemp.priority;
        for (int i = 0; i < audioInfoList.Count; ++i)
        {
            AudioInfo audioInfo = audioInfoList[i];
            if (priority < audioInfo.temp.priority)
            {
                priority = audioInfo.temp.priority;
                finalAudioInfo = audioInfo;
            }
        }

        return finalAudioInfo;
    }

    /// <summary>
    /// Preloads a clip into clipDict without playing it.
    /// </summary>
    public static void LoadSound(int soundId)
    {
        SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(soundId, false);
        if(temp == null)
        {
            return;
        }

        OnlyLoadSoundFile(temp.soundName);
    }

    /// <summary>
    /// "sound/ui/click" becomes "click"; a name whose first '/' is its first character is returned
    /// whole.
    /// </summary>
    private static string ShortFileName(string filename)
    {
        if (filename.IndexOf("/") > 0)
        {
            filename = filename.Substring(filename.LastIndexOf("/")+1);
        }

        return filename;
    }

    public static void OnlyLoadSoundFile(string filename)
    {
        if (instance == null)
        {
            return;
        }

        filename = ShortFileName(filename);
        if (clipDict.ContainsKey(filename))
        {
            return;
        }

        // No AudioInfo is marked as waiting here, so the callback only caches the clip unless a
        // source is already waiting for the same file.
        AssetBundleLoader.GetInstance().LoadAsset(filename, instance.LoadSoundFileOver);
    }

    /// <summary>
    /// Load callback; assetName is the short file name that was requested. A second load of the
    /// same file returns early because the first already cached it.
    /// </summary>
    private void LoadSoundFileOver(string assetName)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }

        if (clipDict.ContainsKey(assetName))
        {
            return;
        }

        AudioClip clip = AssetBundleLoader.assets[assetName] as AudioClip;

        if (clip == null)
        {
            Debug.LogError("LoadSoundFileOver: Convert " + assetName + " to clip failed.");
            return;
        }

        clip.name = assetName;
        clipDict.Add(assetName, clip);

        // Only the first waiting effect source is started. Because of the return, no other source
        // waiting on the same file is started by this call.
        for (int i = 0; i < audioInfoList.Count; ++i)
        {
            AudioInfo ai = audioInfoList[i];
            if (ai.IsWait(assetName))
            {
                ai.Play(clip);
                return;
            }
        }

        if (audioInfoBg.IsWait(assetName))
        {
            audioInfoBg.Play(clip);
        }
    }

    /// <summary>
    /// Filename and template are written before the play or the wait, so IsWait and GetAudioInfo
    /// see the new assignment while the clip is still loading. A later request on the same source
    /// overwrites filename, and the earlier pending load then matches nothing.
    /// </summary>
    private void PlayAudioClip(AudioInfo audioInfo, SoundTemplateVO soundTemp)
    {
        string filename = ShortFileName(soundTemp.soundName);
        audioInfo.filename = filename;
        audioInfo.temp = soundTemp;

        if (clipDict.ContainsKey(filename))
        {
            audioInfo.Play(clipDict[filename]);
        }
        else
        {
            audioInfo.Wait();
            AssetBundleLoader.GetInstance().LoadAsset(filename, LoadSoundFileOver);
        }
    }
}
