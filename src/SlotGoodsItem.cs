/*
 * Drives an inventory slot whose item can be viewed by a click or dragged onto a target.
 * SetGoodsImage fills the slot and may register a callback; only with a callback can the item be
 * dragged. Dropping it on an object tagged Check calls back with the item and target names and
 * empties the slot; any other drop snaps it back. Without a callback a click opens a preview node
 * instead. Init must run first, as it fetches the Animator that dragging drives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 物品拖拽工具
/// </summary>
public class SlotGoodsItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{

    public Image goods;
    public Image togBg;
    [HideInInspector]
    public bool isGoods;
    Animator anim;
    Vector3 oldPos;
    string goodsName;
    /// <summary>
    /// Cleared after one successful drop, so each registration allows a single use until
    /// SetGoodsImage is called again.
    /// </summary>
    CallBack<string, string> call;
    public void OnBeginDrag(PointerEventData eventData)
    {
        LogGoodsPos(eventData);
    }
    public void OnDrag(PointerEventData eventData)
    {
        SetGoodsPos(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        DropGoods(eventData);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        ClickGoods(eventData);
    }
    public void Init()
    {
        this.isGoods = false;
        goods.gameObject.SetActive(false);
        anim = goods.GetComponent<Animator>();
    }
    public void SetGoodsImage(string goodsName, CallBack<string, string> callBack)
    {
        this.goodsName = goodsName;
        call = callBack;
        Sprite spObj = BundleManager.Instance.GetSprite("Goods/" + goodsName);
        goods.sprite = spObj;
        togBg.sprite = spObj;
        goods.gameObject.SetActive(true);
        togBg.gameObject.SetActive(true);
        // The same sprite goes to the slot background and the draggable icon, and the icon is
        // recentred in its slot.
        goods.GetComponent<RectTransform>().localPosition = Vector3.zero;
        isGoods = true;
    }
    public void UseGoods()
    {
        isGoods = false;
        goods.gameObject.SetActive(false);
        goods.GetComponent<RectTransform>().localPosition = oldPos;
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu5);
    }

    void ClickGoods(PointerEventData data)
    {
        if (call == null && isGoods)
        {
            ShowNode node = NodeManager.OpenNode<ShowNode>(null, true, true);
            // The preview uses the item name with a _t suffix as its icon.
            node.SetIcon(goodsName + "_t");
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
        }
    }

    void LogGoodsPos(PointerEventData data)
    {
        // The world position is recorded so a failed drop can put the icon back where the drag
        // began.
        oldPos = goods.GetComponent<RectTransform>().position;
    }

    void SetGoodsPos(PointerEventData data)
    {
        if (isGoods && call != null)
        {
            RectTransform rt = goods.GetComponent<RectTransform>();
            Vector3 globalMousePos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, data.position, data.pressEventCamera, out globalMousePos))
            {
                // Places the icon half a world unit left of and above the pointer's world point.
                globalMousePos = new Vector3(globalMousePos.x - 0.5f, globalMousePos.y + 0.5f, globalMousePos.z);
                rt.position = globalMousePos;
            }

            // The run animation plays only while the pointer is over a Check-tagged object.
            anim.SetBool("run", data.pointerEnter != null && data.pointerEnter.tag == "Check");
        }
    }

    void DropGoods(PointerEventData data)
    {
        if (isGoods)
        {
            if (data.pointerEnter != null && data.pointerEnter.tag == "Check")
            {
                if (call != null)
                {
                    // The callback gets the item name and the target object's name before UseGoods
                    // hides the icon and plays the use sound.
                    call(goodsName, data.pointerEnter.name);
                    UseGoods();
                    call = null;
                    return;
                }
                else
                {
                    Debug.Log("没有注册事件");
                }
            }
            goods.GetComponent<RectTransform>().position = oldPos;
        }
    }
}
