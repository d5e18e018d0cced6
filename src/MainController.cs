/*
 * Boot-time singleton. Awake sets the frame rate and background running and prepares the frame
 * manager. Start picks a language code, loads key data and level hints, opens the main frame and
 * requests ads. Update runs queued callbacks each frame and polls the escape input. Other classes
 * read its language code, max level and hint list.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MainController : MonoBehaviour
{
    public static MainController Instance;//访问静态类
    public int maxLevel;//最大关卡
    public float waitTime;
    public bool isDebugLog;//调试日志
    [HideInInspector]
    public AssetBundle commonBundle;
    [HideInInspector]
    public AssetBundle languagesBundle;
    [HideInInspector]
    public bool isInput = true;

    public string IosId = "YOUR_IOS_GAME_ID";
    public string AndroidId = "YOUR_ANDROID_GAME_ID";
    public string tuLanguage;//语言

    public Queue<Action> callbackQueue = new Queue<Action>();
    public List<LevelHint> levelHints = new List<LevelHint>();
    void Awake()
    {
        // Only the first instance becomes Instance; a later one still runs the rest of Awake.
        if (Instance == null)
        {
            Instance = this;
        }
        Application.targetFrameRate = 30;//帧数
        Application.runInBackground = true;//在后台运行

        // Done in Awake so the frame manager is ready before Start opens MainFrame.
        FrameManager.Instance.Init();
    }

    void Start()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Japanese://日语
                tuLanguage = "jp";
                break;

            case SystemLanguage.Chinese://中文
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.ChineseSimplified:
                tuLanguage = "ch";
                break;

            // Korean and every other unlisted language fall back to en here; MainFrame picks a
            // Korean title separately.
            default:
                tuLanguage = "en";
                break;
        }

        Singleton<KeyData>.Instance.Init();
        levelHints = Singleton<DataManage>.instance.GetLevels();
        FrameManager.Instance.OpenFrame<MainFrame>();

        Singleton<UnityAdsMgr>.Instance.CreateRequest();
    }

    public void DianZan()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escaperoom");
    }

    void Update()
    {
        // The loop runs until the queue is empty, so an action queued by another action still runs
        // in the same frame, in queue order.
        while (callbackQueue.Count > 0)
        {//可以执行
            callbackQueue.Dequeue().Invoke();
        }
        InputUtils.GetTouchEscape();
    }
}
