/*
 * Runs a level where a DuiHuanManage puzzle moves a picture aside to expose a key, and using the
 * key on the door passes the level. ResetFrame restores the picture button, hides the exposed
 * image and sets up the puzzle again with MoveTu as its callback, before Open adds the click
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_18 : LevelFrame
{
    public CanvasGroup tuBtn;
    public GameObject tuImage;
    public GameObject keyBtn;
    public DuiHuanManage huanManage;

    public override void Open()
    {
        base.Open();
        ResetFrame();
        UGUIEventListener.Get(tuBtn.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(keyBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();

        tuBtn.alpha = 1;
        tuImage.SetActive(false);
        // Init is repeated on each reset so that MoveTu stays the callback. The manager's position
        // is also set back to zero to undo the move played in MoveTu.
        huanManage.Init(MoveTu);
        keyBtn.SetActive(true);
        huanManage.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    void OpenDoor(string goodsName, string check)
    {
        // The level passes only when the key is dropped on doorGroup; other pairings are ignored.
        if (goodsName == keyBtn.name && check == doorGroup.gameObject.name)
        {
            IsPass(true);
            return;
        }
    }

    void MoveTu()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.chouti,false);
        huanManage.GetComponent<CommonAnimation>().Play();
        tuImage.SetActive(true);
        tuBtn.alpha = 0;
    }
}
