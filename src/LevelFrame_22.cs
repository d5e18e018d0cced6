/*
 * Runs a dial level. openBtn opens panels[0], and the door opens panels[1] until the level is
 * passed. When all RotateCursorItems report IsTrue, the panel closes and the level passes 0.4
 * seconds after the success sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_22 : LevelFrame
{
    public GameObject openBtn;
    public List<RotateCursorItem> rotateCursorItems;

    public override void Open()
    {
        base.Open();
        ResetFrame();

        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            if (isPass == false)
                CurPanel = panels[1];
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        for (int i = 0; i < rotateCursorItems.Count; i++)
        {
            rotateCursorItems[i].Init(IsTrue);
        }
    }

    void IsTrue()
    {
        var data = rotateCursorItems.Find(p => p.IsTrue() == false);
        // !data is true when Find finds no wrong dial.
        if (!data)
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4,false);
            SetTimeout.add(0.4f, () =>
            {
                CurPanel = null;
                IsPass(true);
            }, true);
        }
    }
}
