/*
 * Runs a sliding puzzle over items. Init records each item's starting sprite by name and finds the
 * empty slot, clicks go to DuiHuan, which checks a fixed table of neighbouring names, and
 * MoveToTarget animates the tile into the gap. Names act as slot labels: after each move the tile
 * and the empty slot exchange names, while the sprites stay on their objects. isPlay blocks clicks
 * while a move animates, and the callback fires once every item's name matches its sprite's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HuaDongDuiHuanSuo : MonoBehaviour
{
    public List<GameObject> items;
    private Dictionary<string, Sprite> itemSprites;
    private GameObject emptySlot;
    private CallBack call;
    private bool isPlay;

    public void Init(CallBack callBack)
    {
        call = callBack;
        itemSprites = new Dictionary<string, Sprite>();
        for (int i = 0; i < items.Count; i++)
        {
            UGUIEventListener.Get(items[i], AudioManager.AudioSoundType.anniu1).onClick = DuiHuan;
            Sprite sprite = items[i].GetComponent<Image>().sprite;
            // Dictionary.Add throws ArgumentException if two items share a name.
            itemSprites.Add(items[i].name, sprite);
            // The item showing the "touming" sprite is the empty slot. If none shows it, emptySlot
            // stays null.
            if (sprite.name == KeyData.kong)
            {
                emptySlot = items[i];
            }
        }
    }

    /// <summary>
    /// 恢复初始状态
    /// </summary>
    public void Sync()
    {
        // This does nothing until Init has filled itemSprites.
        if (itemSprites.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                // The lookup uses the item's current name, which moves may have exchanged, so each
                // object gets the sprite first recorded under the name it now carries.
                items[i].GetComponent<Image>().sprite = itemSprites[items[i].name];
                // The empty slot goes back with the "touming" sprite.
                if (itemSprites[items[i].name].name == KeyData.kong)
                {
                    emptySlot = items[i];
                }
            }
        }
    }

    private void DuiHuan(GameObject go)
    {
        if(isPlay ||go==emptySlot)return;
        // The clicked tile moves only if the empty slot's name neighbours its own name. The
        // allowed pairs are kong-red, kong-blue, kong-yellow, red-blue, red-green and
        // green-yellow, each listed in both directions.
        switch (go.name)
        {
            case KeyData.red:
                if (emptySlot.name == KeyData.kong || emptySlot.name == KeyData.blue || emptySlot.name == KeyData.green)
                {
                    MoveToTarget(go);
                }
                break;
            case KeyData.blue:
                if (emptySlot.name == KeyData.kong || emptySlot.name == KeyData.red)
                {
                    MoveToTarget(go);
                }
                break;
            case KeyData.green:
                if (emptySlot.name == KeyData.red || emptySlot.name == KeyData.yellow)
                {
                    MoveToTarget(go);
                }
                break;
            case KeyData.yellow:
                if (emptySlot.name == KeyData.kong || emptySlot.name == KeyData.green)
                {
                    MoveToTarget(go);
                }
                break;
            case KeyData.kong:
                if (emptySlot.name == KeyData.red || emptySlot.name == KeyData.yellow || emptySlot.name == KeyData.blue)
                {
                    MoveToTarget(go);
                }
                break;
            default:
                break;
        }
    }

    private void MoveToTarget(GameObject go)
    {
        CommonAnimation commonAnimation = GameTool.GetCom<CommonAnimation>(go);
        Vector2 goVec = new Vector2(go.transform.localPosition.x, go.transform.localPosition.y);
        // Both names and the start position are captured now because the end action runs after the
        // animation. It must exchange them with emptySlot, which stays the same object and jumps
        // to the tile's old place.
        string goName = go.name;
        string curName = emptySlot.name;
        // Clearing drops the path of any earlier move before the two new points are added.
        commonAnimation.pointList.Clear();
        commonAnimation.time = 0.3f;
        commonAnimation.pointList.Add(go.transform.localPosition);
        commonAnimation.pointList.Add(emptySlot.transform.localPosition);
        commonAnimation.pointEndAction = () =>
            {
            isPlay = false;
            emptySlot.name = goName;
            emptySlot.transform.localPosition = goVec;
            go.name = curName;
                GameObject wrongItem = items.Find(p => { return p.name != p.GetComponent<Image>().sprite.name; });
                if (wrongItem == null&&call!=null)
                {
                    call();
                }
            };
        isPlay = true;
        commonAnimation.Play();
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1);
    }
}
