/*
 * Level 10 sets up a picture-key lock, and tapping the door shows the first panel until the level
 * is passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_10 : LevelFrame {
	public TuKeyManager keyManager;
    public override void Open()
    {
        base.Open();
        keyManager.Init();
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += (obj) =>
          {
              if (!isPass)
              {
                  CurPanel = panels[0];
              }
          };

    }
}
