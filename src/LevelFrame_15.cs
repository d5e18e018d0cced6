/*
 * Level 15 uses an order lock tied to the level_15 key data. The wall button opens the first
 * panel, and the door opens the second panel until the level is passed.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFrame_15 : LevelFrame
{
    public GameObject qiangBtn;
    public ShunXuManage xuManage;

    public override void Open()
    {
        base.Open();
        // The order lock calls OpenDoor once it is solved.
        xuManage.Init(KeyData.level_15,OpenDoor);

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
        xuManage.Sync();
    }
    
    /// <summary>
    /// Clears the open panel before passing so no lock panel stays over the passed level.
    /// </summary>
    private void OpenDoor()
    {
        CurPanel = null;
        IsPass();
    }
}
