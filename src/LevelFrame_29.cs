/*
 * Runs a level where a number lock on KeyData.level_29, opened from the getKeyImage2 panel,
 * reveals a key that passes the level when used on the door. ResetFrame assigns the getKeyImage2
 * click handler again because OpenBox clears it. OpenBox shows the key and calls BackPanel, with
 * NeedBackPanel set to panels[0] by the click that opened the lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_29 : LevelFrame
{
    public GameObject openBtn;
    public GameObject getKeyImage1;
    public GameObject keyBtn;
    public CanvasGroup getKeyImage2;
    public NumKeyManagr keyManagr;

    public override void Open()
    {
        base.Open();

        keyManagr.Init(KeyData.level_29, OpenBox);

        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(keyBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
        };

        ResetFrame();
    }

    public override void ResetFrame()
    {
        base.ResetFrame();

        getKeyImage2.alpha = 0;
        getKeyImage2.interactable = true;
        getKeyImage1.SetActive(false);
        keyBtn.SetActive(false);

        UGUIEventListener.Get(getKeyImage2.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[1];
            NeedBackPanel = panels[0];
        };
    }

    void OpenBox()
    {
        getKeyImage2.alpha = 1;
        // Setting onClick to null keeps the lock panel from reopening after it is solved.
        UGUIEventListener.Get(getKeyImage2.gameObject, AudioManager.AudioSoundType.anniu1).onClick = null;
        getKeyImage1.SetActive(true);
        keyBtn.SetActive(true);
        BackPanel();
    }

    void OpenDoor(string goodsName, string check)
    {
        if (goodsName == keyBtn.name && check == doorGroup.gameObject.name)
        {
            IsPass(true);
            return;
        }
        // Any other pairing only logs the two names.
        Debug.Log("错误数据："+goodsName+check);
    }
}
