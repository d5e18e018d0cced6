/*
 * Runs a level with a four-entry number lock on KeyData.level_24 and a set of toggles. When every
 * toggle named TogTrue is on and every toggle named Tog is off, anim plays 0.2 seconds later,
 * starting from zero scale; toggles with other names are not checked. ResetFrame hides anim by
 * scaling it to zero and turns every toggle off. Open calls ResetFrame last, after the listeners
 * are added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_24 : LevelFrame
{
    public GameObject openBtn;
    public CommonAnimation anim;
    public NumKeyManagr keyManagr;
    public List<Toggle> toggles;

    public override void Open()
    {
        base.Open();

        keyManagr.Init(KeyData.level_24, null);
        keyManagr.CanShow_Num = 4;
        // anim is set not to play on its own; IsTrue starts it.
        anim.isAutoPlay = false;
        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            if (isPass == false)
                CurPanel = panels[1];
        };

        for (int i = 0; i < toggles.Count; i++)
        {
            toggles[i].onValueChanged.AddListener((isOn) =>
            {
                IsTrue(isOn);
            });
        }

        ResetFrame();
    }

    public override void ResetFrame()
    {
        base.ResetFrame();

        anim.GetComponent<RectTransform>().localScale = Vector3.zero;
        for (int i = 0; i < toggles.Count; i++)
        {
            // Setting isOn to false raises onValueChanged for toggles that were on, so IsTrue runs
            // during reset. While any TogTrue toggle is off, it plays nothing.
            toggles[i].isOn = false;
        }

    }

    void IsTrue( bool isOn)
    {
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1, false);
        var data = toggles.Find(p =>
        {
            // Looks for a wrong toggle, meaning a TogTrue that is off or a Tog that is on; null
            // means all toggles are set right.
            return ((p.gameObject.name == "TogTrue" && p.isOn == false) || (p.gameObject.name == "Tog" && p.isOn == true));
        });

        if (data == null)
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
            SetTimeout.add(0.2f, () =>
            {
                anim.Play();
            }, true);
        }
    }
}
