/*
 * Runs a level in which an ordered puzzle, checked by xuManage against KeyData.level_17, reveals
 * an item that gives a door piece, and the door piece must be dropped on the door frame before the
 * level can be passed. Open sets up the click handlers once and then calls ResetFrame, which hides
 * every stage again. ShunXu reveals the item button, OpenDingDangMao reveals the door piece, and
 * GetDoor makes the frame visible, after which a click on the frame passes the level. The isGet
 * flag is shared by the item button and the getDoorImage2 handler, so each one works only until
 * the piece is taken.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_17 : LevelFrame
{
    public CanvasGroup doorFrame;
    public CanvasGroup getDoorImage1;
    public CanvasGroup getDoorImage2;

    public GameObject shafaBtn;
    public GameObject doorImage;
    public GameObject doorBtn;
    public GameObject dingDangMaoBtn;
    public ShunXuManage xuManage;
    bool isGet;
    Sprite logSprite;

    public override void Open()
    {
        base.Open();

        UGUIEventListener.Get(doorFrame.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            // The frame can be clicked while it is transparent, so alpha 0 means the door piece
            // has not been placed yet and the click is ignored.
            if (doorFrame.alpha == 0)
                return;
            doorGroup.gameObject.SetActive(true);
            IsPass(true);
        };

        UGUIEventListener.Get(shafaBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[1];
        };

        UGUIEventListener.Get(getDoorImage1.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(dingDangMaoBtn, AudioManager.AudioSoundType.anniu1).onClick = OpenDingDangMao;

        // ShunXu runs when the order check succeeds.
        xuManage.Init(KeyData.level_17, ShunXu);

        logSprite = dingDangMaoBtn.GetComponent<Image>().sprite;

        ResetFrame();
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        xuManage.Sync();

        doorFrame.alpha = 0;
        getDoorImage1.alpha = 0;
        getDoorImage2.alpha = 0;
        dingDangMaoBtn.SetActive(false);
        doorGroup.gameObject.SetActive(false);
        doorFrame.gameObject.SetActive(false);
        doorImage.SetActive(false);
        doorBtn.SetActive(false);
        isGet = false;
        if (logSprite != null)
        {
            dingDangMaoBtn.GetComponent<Image>().sprite = logSprite;
        }
        dingDangMaoBtn.GetComponent<Image>().sprite = BundleManager.Instance.GetSprite("level17/1");
        // The listener is assigned again on each reset because ShunXu destroys it. Once isGet is
        // true, the click no longer opens panels[2].
        UGUIEventListener.Get(getDoorImage2.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            if (!isGet)
                CurPanel = panels[2];
        };
    }

    void ShunXu()
    {
        CurPanel = panels[0];
        getDoorImage1.alpha = 1;
        getDoorImage2.alpha = 1;
        dingDangMaoBtn.SetActive(true);
        // Removing the listener stops getDoorImage2 from opening panels[2] after the puzzle is
        // solved, until the next ResetFrame adds it back.
        Destroy(getDoorImage2.GetComponent<UGUIEventListener>());
    }

    void OpenDingDangMao(GameObject go)
    {
        if (isGet)
            return;
        go.GetComponent<Image>().sprite =  BundleManager.Instance.GetSprite("level17/2");
        doorImage.SetActive(true);
        doorBtn.SetActive(true);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete,false);
        // The item handler is attached only after the item is opened. Its listener is destroyed on
        // the first click, so the piece is handed to the item menu only once.
        UGUIEventListener.Get(doorBtn, AudioManager.AudioSoundType.anniu1).onClick = (a) =>
        {
            MenuFrame.Instance.SetItemGoods(doorBtn, GetDoor);
            doorFrame.gameObject.SetActive(true);
            Destroy(doorBtn.GetComponent<UGUIEventListener>());
            doorImage.SetActive(false);
        };
        isGet = true;
    }


    void GetDoor(string door, string doorframe)
    {
        // Only doorBtn dropped on doorFrame counts; any other item or target leaves the frame
        // hidden.
        if (door == doorBtn.name && doorframe == doorFrame.gameObject.name)
        {
            doorFrame.alpha = 1;
            return;
        }
    }
}
