/*
 * Level 12 chains two locks. Solving the picture-key lock calls OpenBox, which reveals the key
 * images. The key goods can then be given to the menu, and using it on the door passes the level.
 * ResetFrame hides the reveal images again, restores the key, and resets the lock manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_12 : LevelFrame
{
    public GameObject getKeyImage1;
    public GameObject getKeyImage2;
    public GameObject baoXianBtn;
    public GameObject goods_key;
    public TuKeyManager keyManager;
    public override void Open()
    {
        base.Open();
        keyManager.Init(OpenBox);
        UGUIEventListener.Get(baoXianBtn, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(goods_key, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
        {
            MenuFrame.Instance.SetItemGoods(goods_key, OpenDoor);
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        getKeyImage1.SetActive(false);
        getKeyImage2.SetActive(false);
        goods_key.SetActive(true);
        keyManager.ResetManager();
    }
    /// <summary>
    /// This runs as the callback that keyManager.Init registers. It only shows the images and does
    /// not pass the level.
    /// </summary>
    private void OpenBox()
    {
        getKeyImage1.SetActive(true);
        getKeyImage2.SetActive(true);
    }
    private void OpenDoor(string goodsName, string check)
    {
        // Both names must match. A right key used on a wrong target, or the reverse, is only
        // logged.
        if (goodsName == goods_key.name && check == doorGroup.gameObject.name)
        {
            IsPass();
        }
        else
        {
            Debug.Log("错误数据：" + goodsName + check);
        }
    }
}
