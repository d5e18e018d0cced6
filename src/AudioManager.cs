/*
 * Plays background music and sound effects through one lazily created singleton, and keeps mute
 * and volume settings in a JSON file. Instance builds a GameObject, adds this component and runs
 * Init. RequireComponent gives that object the AudioSource used for effects. Init adds a child
 * music source and a parent for temporary sources, then loads the saved settings. Clips are loaded
 * from Resources under Sound/ by enum name. They are cached in two dictionaries: one for PlayMusic
 * and PlaySound, one for PlayTempSound. Frame teardown calls ClearAllTempAudio, which destroys
 * temporary sources and drops their cache entries together.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 声音管理: 背景音乐，所有音效，音效开关
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{

    private static AudioManager _instance = null; //unity3d绝对意义上的单例写法  

    /// <summary>
    /// Member names double as resource file names under Sound/ and as the names of temporary source
    /// objects, so renaming a member requires renaming its clip to match.
    /// </summary>
    public enum AudioSoundType
    {
        None,
        anniu1,
        anniu2,
        anniu3,
        anniu4,
        anniu5,
        bg,
        biu,
        chilun,
        chouti,
        dao,
        delete,
        error,
        huadong,
        jiandao,
        jiguan,
        kaiguizi,
        kaimen,
        lajitong,
        lalian,
        penwu
    }
    public static AudioManager Instance
    {
        ///<summary>
        ///单例对象访问属性       
        ///</summary>
        get
        {
            if (_instance == null)
            {
                GameObject manager = new GameObject();
                // _instance is assigned before Init runs because Init reads _instance to fetch the
                // effect AudioSource, which AddComponent has already added through
                // RequireComponent.
                _instance = manager.AddComponent<AudioManager>();
                manager.name = _instance.GetType().ToString();
                _instance.Init();
            }
            return _instance;
        }
    }
    AudioSource _soundSource;//音源
    AudioSource _musicSource;//音源
    Transform tempAudioParent;//临时音源         
    /// <summary>
    /// Cache for PlayTempSound; a key here also means a child named after that type exists under
    /// tempAudioParent, and ClearAllTempAudio removes the key and the child together.
    /// </summary>
    private Dictionary<AudioSoundType, AudioClip> sound_clipDict = new Dictionary<AudioSoundType, AudioClip>();
    /// <summary>
    /// Cache for PlaySound and PlayMusic; nothing removes its entries, so each clip loads once per
    /// manager.
    /// </summary>
    private Dictionary<AudioSoundType, AudioClip> music_clipDict = new Dictionary<AudioSoundType, AudioClip>();
    #region 声音设置
    /// <summary>
    /// 保存声音设置 
    /// </summary>
    void SaveSet()
    {
        // Builds the JSON by hand, e.g. unmuted with music 0.5 and sound 0.8 gives
        // {"mute":"False","muisc":"0.5","sound":"0.8"}, which bool.Parse and float.Parse read back
        // in LoadSet.
        StringBuilder sb = new StringBuilder("{");
        // Values are written as strings and parsed back in LoadSet, so the keys "mute", "muisc"
        // and "sound" must match exactly there.
        sb.Append("\"mute\":\"" + _musicSource.mute.ToString());
        sb.Append("\",\"muisc\":\"" + _musicSource.volume);
        sb.Append("\",\"sound\":\"" + _soundSource.volume + "\"}");
        MiscUtils.CreateTextFile(ConstantUtils.audioConfigPath, sb.ToString());
    }
    /// <summary>
    /// 取出上次设置
    /// </summary>
    void LoadSet()
    {
        if (File.Exists(ConstantUtils.audioConfigPath))
        {
            string json = File.ReadAllText(ConstantUtils.audioConfigPath);
            JsonData audioJson = JsonMapper.ToObject(json);
            if (audioJson != null)
            {
                // One saved mute flag drives both sources, matching MuteAllSound, which always
                // sets them together.
                _soundSource.mute = bool.Parse(audioJson.TryGetString("mute"));
                _musicSource.mute = bool.Parse(audioJson.TryGetString("mute"));
                _musicSource.volume = float.Parse(audioJson.TryGetString("muisc"));
                _soundSource.volume = float.Parse(audioJson.TryGetString("sound"));
            }
        }
    }
    /// <summary>
    /// 背景音乐音量 (Audio活动)
    /// </summary>
    public float MusicValue
    {
        get
        {
            return _instance._musicSource.volume;
        }
        set
        {
            // Setting the music volume also copies the value to the effect source before saving,
            // so this setter keeps both volumes equal.
            SoundValue = value;
            _instance._musicSource.volume = value;
            SaveSet();
        }
    }
    /// <summary>
    /// 声音音量 （所有音效）
    /// </summary>
    public float SoundValue
    {
        get
        {
            return _instance._soundSource.volume;
        }
        set
        {
            // Not saved here; the value reaches the file on the next SaveSet call from MusicValue
            // or MuteAllSound.
            _instance._soundSource.volume = value;
        }
    }
    /// <summary>
    /// 背景音乐静音开关
    /// </summary>
    public bool MusicMute
    {
        get
        {
            return _musicSource.mute;
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void OnDestory()
    {
        // Clearing the static reference makes the next Instance access build a fresh manager and
        // reload the settings.
        _instance = null;
    }
    /// <summary>
    /// Must run after _instance is set. LoadSet comes last because it writes to both sources
    /// created above, and neither source plays on awake, so nothing sounds until a Play call.
    /// </summary>
    void Init()
    {
        //背景音乐
        GameObject music = new GameObject("BackgroundMusic");
        music.transform.SetParent(transform);
        //临时音频
        tempAudioParent = new GameObject("AudioParent").transform;
        tempAudioParent.SetParent(transform);
        _musicSource = music.AddComponent<AudioSource>();
        _musicSource.playOnAwake = false;
        _soundSource = _instance.GetComponent<AudioSource>();
        _soundSource.playOnAwake = false;
        LoadSet();
    }
    #endregion
    #region 音效临时音源
    /// <summary>
    /// 基础临时音源
    /// </summary>
    AudioSource CreateSoundSource(AudioSoundType soundType)
    {
        // The object is named after the type so PlayTempSound and ClearAllTempAudio can find it
        // again by name.
        GameObject soundGo = new GameObject(soundType.ToString());
        soundGo.transform.SetParent(tempAudioParent);
        AudioSource audio = soundGo.AddComponent<AudioSource>();
        audio.playOnAwake = false;
        return audio;
    }
    #endregion
    #region 音效播放
    /// <summary>
    /// 获取声音播放的状态
    /// </summary>
    /// <returns></returns>
    public bool IsSoundPlaying
    {
        get
        {
            return _soundSource.isPlaying;
        }
    }
    /// <summary>
    /// 播放临时音效
    /// </summary>
    /// <param name="soundType"></param>
    /// <param name="isLoop"></param>
    /// <returns></returns>
    public AudioSource PlayTempSound(AudioSoundType soundType, bool isLoop = false)
    {
        AudioSource tempAudio;
        //容器内是否存在
        if (sound_clipDict.ContainsKey(soundType))
        {
            // A temporary source is reused when its type is a key in sound_clipDict, which the
            // clip lookup below fills. Otherwise a new child named after the type is created.
            tempAudio = tempAudioParent.Find(soundType.ToString()).GetComponent<AudioSource>();
        }
        else
        {
            //不存在
            tempAudio = CreateSoundSource(soundType);
        }
        // The two-argument overload fills sound_clipDict, which makes the next call for this type
        // reuse the child found above. Volume and mute are copied from the effect source at play
        // time, so later changes do not reach a source that is already playing.
        tempAudio.clip = GetAudioByType(soundType, null);
        tempAudio.loop = isLoop;
        tempAudio.volume = _soundSource.volume;
        tempAudio.mute = _soundSource.mute;
        tempAudio.Play();
        return tempAudio;
    }
    /// <summary>
    /// 播放基础音效
    /// </summary>
    /// <param name="soundType"></param>
    /// <param name="isLoop"></param>
    /// <returns></returns>
    public AudioSource PlaySound(AudioSoundType soundType, bool isLoop = false)
    {
        // All calls share the one effect source, so a new PlaySound replaces the previous effect;
        // PlayTempSound gives each type its own source so effects can overlap.
        _soundSource.clip = GetAudioByType(soundType);
        _soundSource.loop = isLoop;
        _soundSource.Play();
        return _soundSource;
    }
    public void StopSound()
    {
        _soundSource.Stop();
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusic(AudioSoundType musicType)
    {
        _musicSource.clip = GetAudioByType(musicType);
        // Music always loops; its clip comes from the same Sound/ folder as the effects.
        _musicSource.loop = true;
        _musicSource.Play();
    }
    public void StopMusic()
    {
        _musicSource.Stop();
    }
    #endregion
    #region 停止播放，暂停播放，静音播放
    public void PauseAllSound()
    {
        _musicSource.Pause();
        _soundSource.Pause();
    }

    public void ResumeAllSound()
    {
        _musicSource.UnPause();
        _soundSource.UnPause();
    }

    public void StopAllSound()
    {
        _musicSource.Stop();
        _soundSource.Stop();
    }
    /// <summary>
    /// 音源静音开关
    /// </summary>
    public void MuteAllSound(bool isMute)
    {
        _musicSource.mute = isMute;
        _soundSource.mute = isMute;
        SaveSet();
    }
    #endregion
    #region 清理临时音源缓存信息
    public void ClearAllTempAudio()//清理多余临时音频
    {
        // Matched types are collected first and removed after the loop, because removing keys from
        // a Dictionary while enumerating its Keys throws.
        List<AudioSoundType> soundTypes = new List<AudioSoundType>();
        foreach (AudioSoundType item in sound_clipDict.Keys)
        {
            foreach (Transform tempAudio in tempAudioParent)
            {
                if (tempAudio.name == item.ToString())
                {
                    soundTypes.Add(item);
                    Destroy(tempAudio.gameObject);
                    break;
                }
            }
        }
        foreach (AudioSoundType type in soundTypes)
        {
            sound_clipDict.Remove(type);
        }
    }
    #endregion

    private AudioClip GetAudioByType(AudioSoundType musicType)
    {
        AudioClip audioClip = null;
        //从缓存池读出
        if (music_clipDict.ContainsKey(musicType))
        {
            audioClip = music_clipDict[musicType];
        }
        else
        {
            // If the resource is missing, Resources.Load returns null and that null is cached, so
            // the load is not retried.
            audioClip = Resources.Load<AudioClip>("Sound/" + musicType.ToString());
            music_clipDict.Add(musicType, audioClip);
        }
        return audioClip;
    }

    private AudioClip GetAudioByType(AudioSoundType soundType, string pageName)
    {
        AudioClip audioClip = null;
        //从缓存池读出
        if (sound_clipDict.ContainsKey(soundType))
        {
            audioClip = sound_clipDict[soundType];
        }
        else
        {
            audioClip = Resources.Load<AudioClip>("Sound/" + soundType.ToString());
            sound_clipDict.Add(soundType, audioClip);
        }
        return audioClip;
    }
}
