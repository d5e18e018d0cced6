/*
 * Level 1's door opens when a key is used on it: the first-panel button opens the first panel, and
 * the key button hands the key to the menu's item slot with OpenDoor as its use callback.
 */
using UnityEngine;
using System.Collections; public class LevelFrame_1 : LevelFrame {
	public GameObject dayiBtn;
    public GameObject keyBtn;

    public override void Open()
    {
        base.Open();
        UGUIEventListener.Get(dayiBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(keyBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
         {
             MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
         };

    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        keyBtn.SetActive(true);
    }
    /// <summary>
    /// Passes only when the goods' name matches keyBtn and the target matches the door object; any
    /// other pairing is just logged.
    /// </summary>
    private void OpenDoor(string goodsName,string check)
    {
        if(goodsName==keyBtn.name&&check==doorGroup.gameObject.name)
        {
            IsPass();
        }
        else
        {
            Debug.Log("错误数据：" + goodsName + check);
        }
    }
}
