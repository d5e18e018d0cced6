using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DuiHuanManage : MonoBehaviour
{
    public Transform grid;
    private List<GameObject> gameObjects;
    private List<Sprite> sprites;
    private List<DuiHuanItem> duiHuanItems;
    private CallBack call;

    /// <summary>
    /// Write-only. The first click selects, a click on a second item swaps the two sprites and
    /// clears the selection, and a click on the selected item deselects it.
    /// </summary>
    public DuiHuanItem Go
    {
        set
        {
            if (go != null && go!=value)
            {
                // Only sprites move. The GameObjects keep their places and names, which is what
                // IsTrue compares against.
                Sprite sprite = go.GetComponent<Image>().sprite;
                go.GetComponent<Image>().sprite = value.GetComponent<Image>().sprite;
                value.GetComponent<Image>().sprite = sprite;
                go.OnSelect();
                go = null;
                JiaoHuan();
            }
            else if(go!=value)
            {
                go = value;
                go.Select();
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
            }
            else
            {
                go.OnSelect();
                go = null;
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
            }
        }
    }

    private DuiHuanItem go;

    public void Init(CallBack callBack)
    {
        gameObjects = new List<GameObject>();
        sprites = new List<Sprite>();
        duiHuanItems=new List<DuiHuanItem>();
        call = callBack;
        for (int i = 0; i < grid.childCount; i++)
        {
            gameObjects.Add(grid.GetChild(i).gameObject);
            sprites.Add(grid.GetChild(i).GetComponent<Image>().sprite);
        }
        // This is a working copy, and each drawn sprite is removed, so every original sprite is
        // handed out once per draw.
        List<Sprite> list = new List<Sprite>();
        list.AddRange(sprites);
        for (int i = 0; i < gameObjects.Count; i++)
        {
            Sprite sprite = list[Random.Range(0, list.Count)];
            GameObject gameObject = gameObjects[i];
            DuiHuanItem duiHuanItem = gameObject.AddComponent<DuiHuanItem>();
            duiHuanItem.Init(this);
            duiHuanItems.Add(duiHuanItem);
            gameObject.GetComponent<Image>().sprite = sprite;
            list.Remove(sprite);
        }
    }

    private void JiaoHuan()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu3);
        // The puzzle is solved when no item has a mismatched sprite. This runs only after a swap,
        // so a shuffle that starts out solved does not fire the callback.
        DuiHuanItem duiHuanItem = duiHuanItems.Find((p) => { return p.IsTrue() == false; });
        if (duiHuanItem == null)
        {
            call();
        }
    }
}
