/*
 * Runs a level where a hammer taken from chuiziBtn and used on gaizi hides gaizi, shows chuizi and
 * then closes the panel. The door opens panels[0] until the level is passed, and tuKeyManager is
 * set up with no callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_3 : LevelFrame
{
    public GameObject chuiziBtn;
    public GameObject chuizi;
    public GameObject gaizi;
    public TuKeyManager tuKeyManager;

    public override void Open()
    {
        base.Open();
        tuKeyManager.Init(null);

        UGUIEventListener.Get(chuiziBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            MenuFrame.Instance.SetItemGoods(chuiziBtn, OpenGaizi);
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            if (isPass == false)
                CurPanel = panels[0];
        };

        ResetFrame();
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        chuizi.SetActive(false);
        chuiziBtn.SetActive(true);
        gaizi.SetActive(true);
    }

    void OpenGaizi(string goodsName, string check)
    {
        // Any other item and target pair leaves both objects unchanged and the panel open.
        if (goodsName == chuiziBtn.name && check == gaizi.name)
        {
            chuizi.SetActive(true);
            gaizi.SetActive(false);
            CurPanel = null;
        }
    }
}
