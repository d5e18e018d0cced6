/*
 * Marks one tile of the swap puzzle. A click hands this tile to its DuiHuanManage, which decides
 * selection and swapping, and the tile's first child toggles as its highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuiHuanItem : MonoBehaviour
{
    private GameObject select;
    public DuiHuanManage huanManage;

    public void Init(DuiHuanManage manage)
    {
        huanManage = manage;
        select = transform.GetChild(0).gameObject;
        select.SetActive(false);
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.anniu1).onClick = (pointer =>
            {
                huanManage.Go = this;
            }
        );
    }

    public void Select()
    {
        select.SetActive(true);
    }

    public void OnSelect()
    {
        select.SetActive(false);
    }

    public bool IsTrue()
    {
        // The tile is in place when its GameObject name equals the name of the sprite it shows.
        return name == GetComponent<Image>().sprite.name;
    }
}
