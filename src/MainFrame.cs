/*
 * Main menu frame. On open it syncs the audio toggle and wires the start, store and back buttons.
 * It builds one selectable item per level up to maxLevel, sets a localized title and starts the
 * background music. The level list lives in panels[0], which start shows and back hides.
 * CurLevelItem tracks which item is highlighted.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>一级界面</summary>
public class MainFrame : Frame
{
    public Toggle audioBtn;
    public Image title;//标题
    public GameObject startBtn;
    public GameObject dianZanBtn;//购物
    public GameObject backMainBtn;
    public GameObject prefab;
    public Transform grid;

    SelectLevelItem curLevelItem;

    public SelectLevelItem CurLevelItem
    {
        get { return curLevelItem; }
        set
        {
            // The previously highlighted item is deselected before the new one is highlighted, so
            // at most one item shows as selected.
            if (curLevelItem != null)
            {
                curLevelItem.SelectItem(false);
            }
            curLevelItem = value;
            curLevelItem.SelectItem(true);
        }
    }

    public override void Open()
    {
        base.Open();

        //音效按钮
        audioBtn.isOn = AudioManager.Instance.MusicMute;
        // The toggle value goes straight to MuteAllSound, so on means muted.
        audioBtn.onValueChanged.AddListener(AudioPlay);

        UGUIEventListener.Get(dianZanBtn).onClick = (go) =>
        {
            MainController.Instance.DianZan();
        };

        UGUIEventListener.Get(startBtn).onClick = (go) =>
        {
            panels[0].SetActive(true);
        };

        UGUIEventListener.Get(backMainBtn).onClick = (go) =>
        {
            panels[0].SetActive(false);
        };

        InstantiateLevelItem();
        string language = MainController.Instance.tuLanguage;
        if (language.Equals("en"))
        {
            // For the en fallback, a Korean system gets the ko title sprite, languages/ko_6.
            language = Application.systemLanguage == SystemLanguage.Korean ? "ko" : "en";
        }

        Sprite sp = BundleManager.Instance.GetSprite("languages/" + language + "_6");

        if (sp != null)
        {
            title.sprite = sp;
        }
        // This runs even when the sprite is missing, so the old sprite is resized to its native
        // size.
        title.SetNativeSize();

        AudioManager.Instance.PlayMusic(AudioManager.AudioSoundType.bg);
        ShowHideBtn(true);
    }

    void AudioPlay(bool isOn)
    {
        AudioManager.Instance.MuteAllSound(isOn);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu1);
    }

    /// <summary>生成关卡item</summary>
    void InstantiateLevelItem()
    {
        int maxLevel = MainController.Instance.maxLevel;
        // Levels are numbered from 1 to maxLevel inclusive, and each item gets its number as its
        // name.
        for (int i = 1; i <= maxLevel; i++)
        {
            GameObject obj = Instantiate(prefab, grid);
            obj.SetActive(true);
            SelectLevelItem item = obj.GetComponent<SelectLevelItem>();
            item.Init(i, this);
        }

    }

    /// <summary>显示/隐藏按钮</summary>
    void ShowHideBtn(bool isShow)
    {
        audioBtn.gameObject.SetActive(isShow);
        startBtn.SetActive(isShow);
        dianZanBtn.SetActive(isShow);

    }
}
