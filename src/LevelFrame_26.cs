/*
 * Runs a level with a four-entry number lock on KeyData.level_26 and no callback. openBtn opens
 * panels[0], and the door opens panels[1] until the level is passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_26 : LevelFrame
{
    public GameObject openBtn;
    public NumKeyManagr keyManagr;
    public override void Open()
    {
        base.Open();

        keyManagr.Init(KeyData.level_26, null);
        keyManagr.CanShow_Num = 4;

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
}
