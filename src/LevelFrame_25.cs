/*
 * Runs a dial level. openBtn opens panels[0], the door opens panels[1] until the level is passed,
 * and ResetFrame registers IsTrue again on each RotateCursorItem. Once no dial reports false, the
 * success sound plays, and 0.4 seconds later the panel closes and the level passes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_25 : LevelFrame
{
    public GameObject openBtn;
    public List<RotateCursorItem> rotateCursorItems;


    public override void Open()
    {
        base.Open();

        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            if (isPass == false)
                CurPanel = panels[1];
        };

        ResetFrame();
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
        // An empty dial list also counts as solved here.
        var data = rotateCursorItems.Find(p => p.IsTrue() == false);
        if (data == null)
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
