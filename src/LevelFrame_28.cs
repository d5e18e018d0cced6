/*
 * Runs a level whose ordered puzzle on KeyData.level_28 calls OpenDoor on success; 0.4 seconds
 * later OpenDoor passes the level and closes the panel. openBtn opens panels[0], and the door
 * opens panels[1] until the level is passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_28 : LevelFrame
{
    public GameObject openBtn;
    public ShunXuManage xuManage;

    public override void Open()
    {
        base.Open();

        xuManage.Init(KeyData.level_28, OpenDoor);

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

    void OpenDoor()
    {
        SetTimeout.add(0.4f, () =>
        {
            IsPass(true);
            CurPanel = null;
        }, true);
    }
}
