/*
 * Level 11 has a keypad lock tied to the level_11 key data, a board panel, a door panel, and a
 * board overlay that hides a note. The note can be taken as an item only while the overlay is
 * visible. Open ends with ResetFrame, so the overlay starts hidden and the note starts active.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFrame_11 : LevelFrame {
	public GameObject openMuBanBtn;
    public GameObject zhiTiaoBtn;
    public CanvasGroup muBanBtn;
    public NumKeyManagr keyManagr;
    public override void Open()
    {
        base.Open();
        keyManagr.Init(KeyData.level_11.ToString());
        UGUIEventListener.Get(openMuBanBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
        {
            CurPanel = panels[0];
        };

        // Using += keeps any handlers already on the door's listener, while = elsewhere replaces
        // the button's handler.
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick+=
        (obj) =>
        {

                CurPanel = panels[1];

        };

        UGUIEventListener.Get(muBanBtn.gameObject, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
          {
              // Toggles between 0 and 1 only, so the exact equality check on the note button below
              // is reliable.
              muBanBtn.alpha=muBanBtn.alpha>0?0:1;
              AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu5, false);
          };

        UGUIEventListener.Get(zhiTiaoBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
          {
              // When the overlay is hidden (alpha 0), the tap does nothing.
              if(muBanBtn.alpha==1)
              MenuFrame.Instance.SetItemGoods(zhiTiaoBtn);
          };
        ResetFrame();
    }
    public override void ResetFrame()
    {
        base.ResetFrame();
        zhiTiaoBtn.SetActive(true);
        muBanBtn.alpha=0f;
    }
}
