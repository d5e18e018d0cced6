/*
 * Base for level screens: it manages a single visible sub-panel with a back button, a door overlay
 * that signals a cleared level, and the move to the next level. Open reads the level number from
 * the object name, syncs the menu, rebinds the button handlers and resets pass state and panels.
 * ResetFrame does the same reset when FrameManager reopens the same level. Code that calls
 * IsPass() marks the level as cleared, and a door click then opens the next level's screen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡界面
/// </summary>
public class LevelFrame : Frame
{
    public bool isShowDoor;
    public CanvasGroup doorGroup; //遮罩图(按钮设置成Text)
    public GameObject backPanelBtn;//返回按钮
    private GameObject curPanel; //当前面板
    protected internal bool isPass;
    /// <summary>
    /// 記錄
    /// </summary>
    public GameObject CurPanel
    {
        get { return curPanel; }
        set
        {
            // Assigning null hides the current panel and the back button; any other value swaps
            // panels and shows the back button. Each assignment plays the click sound, including
            // the resets in Open and ResetFrame.
            if (value == null)
            {
                if (curPanel != null)
                {
                    curPanel.SetActive(false);
                }

                curPanel = value;
                backPanelBtn.SetActive(false);
            }
            else
            {
                if (curPanel != null)
                {
                    curPanel.SetActive(false);
                }
                curPanel = value;
                curPanel.SetActive(true);
                backPanelBtn.SetActive(true);
            }
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1);
        }
    }
    public int FrameLevel { get; set; }
    protected GameObject NeedBackPanel { get; set; }
    public override void Open()
    {
        base.Open();
        // Needs MenuFrame.Instance; FrameManager attaches the menu before it calls Open on a level
        // frame.
        FrameLevel = GetLevel();
        MenuFrame.Instance.SyncLevel();

        // Plain assignment replaces the earlier handlers, so reopening the frame does not stack
        // clicks.
        UGUIEventListener.Get(backPanelBtn, AudioManager.AudioSoundType.anniu1).onClick = (GameObject go) => { BackPanel(); };
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick = (GameObject go) => { NextLevel(); };

        IsPass(false);
        NeedBackPanel = null;
        CurPanel = null;
    }

    private int GetLevel()
    {
        string levelText = gameObject.name;
        // Reads the text after the first underscore, e.g. "Level_12" gives 12; with no underscore
        // IndexOf returns -1, start becomes 0 and the whole name is parsed.
        var start = levelText.IndexOf("_") + 1;
        levelText = levelText.Substring(start, levelText.Length - start);
        return int.Parse(levelText);
    }
    //重置状态
    public virtual void ResetFrame()
    {
        IsPass(false);
        NeedBackPanel = null;
        CurPanel = null;
        if (panels != null && panels.Count >= 1)
        {
            for (int i = 0; i < panels.Count; i++)
            {
                panels[i].SetActive(false);
            }
        }
        MenuFrame.Instance.SyncLevel();
        NodeManager.CloseTargetNode(NodeManager.currentNodeName);
    }

    public override void Close()
    {
        base.Close();
    }
    public void IsPass(bool pass = true)
    {
        isPass = pass;
        //TextMask 版本
        if (!isShowDoor)
        {
            doorGroup.alpha = pass ? 1 : 0;
            if (pass)
            {
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.kaimen);
            }
        }
        else
        {
            doorGroup.alpha = pass ? 0 : 1;
        }

    }
    public void BackPanel()
    {
        //隐藏返回按钮
        if (NeedBackPanel != null)
        {
            CurPanel = NeedBackPanel;
            NeedBackPanel = null;
            return;
        }
        if (CurPanel != null)
        {
            CurPanel = null;
        }
    }
    void NextLevel()
    {
        if (isPass)
        {
            //下一关
            var curLevel = FrameLevel + 1;
            // With FrameLevel 5 and maxLevel 5, level 6 exceeds the limit, so the alert offers the
            // main screen instead.
            if (curLevel <= MainController.Instance.maxLevel)
            {
                NodeManager.OpenNode<OverNode>(null, true, true).SetLevel(curLevel);
            }
            else
            {
                Debug.Log("关卡错误：" + curLevel);
                TipManager.Instance.OpenTip(TipType.AlertTip, "已完成最大关卡，是否返回主界面", 0, () =>
                {
                    FrameManager.Instance.OpenFrame<MainFrame>();
                });
            }
        }
        else
        {
            Debug.Log("没有达成过关条件");
        }
    }
}
