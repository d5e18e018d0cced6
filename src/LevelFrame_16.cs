/*
 * Level 16 has a keypad lock tied to the level_16 key data. The door opens its second panel and
 * the wall button opens its first panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFrame_16 : LevelFrame {
    public GameObject qiangBtn;
    public NumKeyManagr xuManage;

    public override void Open()
    {
        base.Open();
        // No solve callback is given here, so nothing in this class passes the level from the
        // keypad.
        xuManage.Init(KeyData.level_16.ToString(), null);
        // This is set after Init, so Init cannot override it.
        xuManage.CanShow_Num = 4;
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick +=
                 (obj) =>
                 {
                     if (!isPass)
                     {
                         CurPanel = panels[1];
                     }
                 };
        UGUIEventListener.Get(qiangBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
        {
            CurPanel = panels[0];
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
    }
}
