/*
 * Runs a tile-swap puzzle over the children of grid. Init shuffles their sprites and attaches a
 * DuiHuanItem to each, and tile clicks arrive through the Go setter. Each completed swap checks
 * whether the puzzle is solved, then invokes the callback. The only state shared between clicks is
 * selected, the tile waiting for a partner.
 */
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

    public DuiHuanItem Go
    {
        set
        {
            // A second, different tile exchanges sprites with the selected one, and both the
            // highlight and the selection are cleared before the completion check. For example,
            // select A, click B, and A now shows B's old sprite.
            if (selected != null && selected!=value)
            {
                Sprite sprite = selected.GetComponent<Image>().sprite;
                selected.GetComponent<Image>().sprite = value.GetComponent<Image>().sprite;
                value.GetComponent<Image>().sprite = sprite;
                selected.OnSelect();
                selected = null;
                JiaoHuan();
            }
            else if(selected!=value)
            {
                selected = value;
                selected.Select();
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
            }
            else
            {
                selected.OnSelect();
                selected = null;
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
            }
        }
    }

    private DuiHuanItem selected;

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
        List<Sprite> list = new List<Sprite>();
        list.AddRange(sprites);
        for (int i = 0; i < gameObjects.Count; i++)
        {
            // Sprites are drawn without replacement from a copy, so the result is a permutation of
            // the original sprites. Remove drops only one occurrence, so duplicate sprites are
            // each still used once.
            Sprite sprite = list[Random.Range(0, list.Count)];
            GameObject go = gameObjects[i];
            DuiHuanItem duiHuanItem = go.AddComponent<DuiHuanItem>();
            duiHuanItem.Init(this);
            duiHuanItems.Add(duiHuanItem);
            go.GetComponent<Image>().sprite = sprite;
            list.Remove(sprite);
        }
    }

    private void JiaoHuan()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu3);
        // The callback runs only when no tile fails IsTrue.
        DuiHuanItem duiHuanItem = duiHuanItems.Find((p) => { return p.IsTrue() == false; });
        if (duiHuanItem == null)
        {
            call();
        }
    }
}
