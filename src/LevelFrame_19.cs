/*
 * Runs a dial puzzle in which each RotateCursorItem gets IsTrues as its callback. When every dial
 * reports IsTrue, the level passes after waitTime seconds and the open panel closes. openBtn1 and
 * openBtn2 switch between panels[0] and panels[1].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_19 : LevelFrame
{
    public GameObject openBtn1;
    public GameObject openBtn2;
    public float waitTime;
    public List<Button> buttons;
    public List<RotateCursorItem> rotateCursorItems;
    public override void Open()
    {
        base.Open();

        for (int i = 0; i < rotateCursorItems.Count; i++)
        {
            rotateCursorItems[i].Init(IsTrues);
        }

        for (int i = 0; i < buttons.Count; i++)
        {
            UGUIEventListener.Get(buttons[i].gameObject, AudioManager.AudioSoundType.anniu2).onClick = go =>
            {
            };
        }

        UGUIEventListener.Get(openBtn1, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };
        UGUIEventListener.Get(openBtn2, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[1];
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        for (int i = 0; i < rotateCursorItems.Count; i++)
        {
            rotateCursorItems[i].Init(IsTrues);
        }
    }

    void IsTrues()
    {
        // Find returns the first dial that is not yet correct. A null result means all dials are
        // correct, and an empty list also counts as solved.
        var data =
            rotateCursorItems.Find(p => p.IsTrue() == false);
        if (data == null)
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4,false);
            // IsPass and the panel closing happen waitTime seconds after the sound, not at once.
            // Each call made while all dials are right schedules another timer.
            SetTimeout.add(waitTime, () =>
            {
                IsPass(true);
                CurPanel = null;
            }, true);
        }
    }
}
