/*
 * Runs a level with a four-entry number lock keyed by KeyData.level_2. The picture frame button
 * opens panels[0], and clicking the door opens panels[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_2 : LevelFrame
{
    public GameObject xiangkuangBtn;
    public NumKeyManagr numKeyManager;

    public override void Open()
    {
        base.Open();
        numKeyManager.Init(KeyData.level_2.ToString(), null);
        numKeyManager.CanShow_Num = 4;

        UGUIEventListener.Get(xiangkuangBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };
        // Using += adds this handler to any handler already on the door listener instead of
        // replacing it.
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            CurPanel = panels[1];
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
    }
}
