/*
 * Runs a level where solving every RotateCursorItem dial reveals a key, and using the key from the
 * item menu passes the level. Getkey sets getKey at once; after MainController's waitTime it shows
 * the key, returns to panels[1] and makes getkeyImage visible. getKey also stops getkeyImage from
 * reopening the dial panel. NeedBackPanel is set to panels[1] while the dial panel is open and
 * cleared once the key appears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_21 : LevelFrame
{
    public GameObject openBtn1;
    public GameObject openBtn2;
    public GameObject keyBtn;
    public CanvasGroup getkeyImage;

    public List<RotateCursorItem> rotateCursorItems;

    bool getKey;

    public override void Open()
    {
        base.Open();

        for (int i = 0; i < rotateCursorItems.Count; i++)
        {
            rotateCursorItems[i].Init(Getkey);
        }
        getKey = false;

        keyBtn.SetActive(false);

        UGUIEventListener.Get(openBtn1, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(openBtn2, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[1];
        };

        UGUIEventListener.Get(keyBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
        };

        UGUIEventListener.Get(getkeyImage.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            if (!getKey)
            {
                CurPanel = panels[2];
                NeedBackPanel = panels[1];
            }
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();

        getkeyImage.alpha = 0;
        getKey = false;
        keyBtn.SetActive(false);

        for (int i = 0; i < rotateCursorItems.Count; i++)
        {
            // Only the cursor angles are set back to zero here; the dial callbacks are set once in
            // Open and are not set up again.
            rotateCursorItems[i].cursor.transform.localEulerAngles = Vector3.zero;
        }
    }

    void Getkey()
    {
        // Find yields null when no dial is wrong, which includes an empty list.
        var data = rotateCursorItems.Find(p => p.IsTrue() == false);

        if (data == null)
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.kaiguizi, false);
            getKey = true;
            SetTimeout.add(MainController.Instance.waitTime, () =>
            {
                keyBtn.SetActive(true);
                CurPanel = panels[1];
                NeedBackPanel = null;
                getkeyImage.alpha = 1;
            }, true);
        }
    }

    void OpenDoor(string key, string check)
    {
        // The key and target names are not compared; the level passes whenever the item menu
        // invokes this callback.
        IsPass(true);
    }
}
