/*
 * Runs a sliding puzzle of at most three rows and three columns, driven by drags on this object.
 * CreateItem initialises each HuaDongSuoItem from KeyData's huaDongDatas, gives it a grid pos and
 * keeps the empty tile in kongItem. DragStart and DragEnd record pointer positions, GetVector
 * turns their difference into a direction, and DragEnd swaps the empty tile with its neighbour
 * that way. When every item passes IsTrue, the current frame is passed after MainController's
 * waitTime. Sync rebuilds the items without registering the drag listeners again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HuaDongSuo : MonoBehaviour
{
    public List<HuaDongSuoItem> dongSuoItems;
    private HuaDongSuoItem kongItem;

    //滑动的距离
    public float SlidingDistance = 1f;

    private Vector3 startPos;
    private Vector3 endPos;

    //定义滑动的方向
    enum SlideVector
    {
        none = 0,
        left = 1,
        right = 2,
        up = 3,
        down = 4
    }

    public void Init()
    {
        CreateItem();
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.anniu1).onDragEnd = DragEnd;
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.anniu1).onDragStart = DragStart;
    }

    /// <summary>
    /// 创建 并打乱
    /// </summary>
    private void CreateItem()
    {
        List<HuaDongData> huaDongDatas = Singleton<KeyData>.instance.huaDongDatas;
        int x = 0;
        int y = 0;
        // Positions fill row by row: items 0, 1 and 2 get (0,0), (0,1) and (0,2), and item 3 gets
        // (1,0). huaDongDatas needs at least as many entries as dongSuoItems.
        for (int i = 0; i < dongSuoItems.Count; i++)
        {
            HuaDongSuoItem item = dongSuoItems[i];
            item.Init(huaDongDatas[i]);
            item.pos = new Vector2(x, y);
            y++;
            if (y > 2)
            {
                x++;
                y = 0;
            }
            item.name = i.ToString();
            if (item.tuPian == KeyData.kong)
            {
                kongItem = item;
            }
        }
    }

    public void Sync()
    {
        kongItem = null;
        CreateItem();     
    }

    //开始拖动
    private void DragStart(GameObject go, PointerEventData eventData)
    {
        startPos = eventData.position;
    }

    /// <summary>
    ///结束拖动
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void DragEnd(GameObject go, PointerEventData eventData)
    {
        endPos = eventData.position;
        SlideVector slideVector = GetVector(eventData.delta);
        // (-1,-1) matches no grid pos, so a none drag falls through to the failure log.
        Vector2 targetPos = new Vector2(-1, -1);
        switch (slideVector)
        {
            case SlideVector.none:
                break;
            case SlideVector.left:
                // Each direction moves the empty tile one step, and a step off the grid ends the
                // drag with no change. kongItem must already have been found by CreateItem.
                int leftY = (int) kongItem.pos.y;
                leftY--;
                if (leftY < 0)
                {
                    return;
                }
                targetPos = new Vector2(kongItem.pos.x, leftY);
                break;
            case SlideVector.right:
                int rightY = (int) kongItem.pos.y;
                rightY++;
                if (rightY >= 3)
                {
                    return;
                }
                targetPos = new Vector2(kongItem.pos.x, rightY);
                break;
            case SlideVector.up:
                int upX = (int) kongItem.pos.x;
                upX++;
                if (upX >= 3)
                {
                    return;
                }
                targetPos = new Vector2(upX, kongItem.pos.y);
                break;
            case SlideVector.down:
                int downX = (int) kongItem.pos.x;
                downX--;
                if (downX < 0)
                {
                    return;
                }
                targetPos = new Vector2(downX, kongItem.pos.y);
                break;
            default:
                break;
        }

        HuaDongSuoItem item = dongSuoItems.Find((p) => { return p.pos == targetPos; });
        if (item != null)
        {
            SwapItem(item, kongItem);
            HuaDongSuoItem wrongItem = dongSuoItems.Find((p) => { return p.IsTrue() == false; });
            if (wrongItem == null)
            {
                SetTimeout.add(MainController.Instance.waitTime, () =>
                {
                    FrameManager.Instance.CurrentFrame.CurPanel = null;
                    FrameManager.Instance.CurrentFrame.IsPass(true);
                }, true);
            }
        }
        else
        {
            Debug.Log("滑动失败");
        }
    }

    private void SwapItem(HuaDongSuoItem huadong, HuaDongSuoItem kong)
    {
        // Only the sprite, rotation and tuPian move between the two items; pos and the objects
        // stay where they are, so kongItem moves to the item that received the empty picture.
        Sprite sprite = kong.GetComponent<Image>().sprite;
        Vector3 rotation = kong.rect.localRotation.eulerAngles;
        string tuPian = kong.tuPian;
        kong.GetComponent<Image>().sprite = huadong.GetComponent<Image>().sprite;
        Vector3 huadongRotation = huadong.rect.localRotation.eulerAngles;
        kong.rect.localRotation = Quaternion.Euler(huadongRotation.x, huadongRotation.y, huadongRotation.z);
        kong.tuPian = huadong.tuPian;
        huadong.GetComponent<Image>().sprite = sprite;
        huadong.rect.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
        huadong.tuPian = tuPian;
        kongItem = huadong;
    }

    private SlideVector GetVector(Vector2 vector)
    {
        // This sound plays on every drag end, including drags that resolve to none.
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.jiguan);
        // The direction comes from endPos minus startPos, which is why DragEnd stores endPos
        // before calling this.
        Vector3 end = endPos - startPos;
        float x = end.x;
        float y = end.y;
        // The diagonals y = x and y = -x split drags into quarters. With SlidingDistance 1, (50,
        // 0) gives left, (-50, 0) right, (0, 50) up and (0, -50) down, and left moves the empty
        // tile to column y - 1.
        if (y + SlidingDistance < x && y > -x - SlidingDistance)
        {
            return SlideVector.left;
        }

        if (y > x + SlidingDistance && y < -x - SlidingDistance)
        {
            return SlideVector.right;
        }

        if (y > x + SlidingDistance && y - SlidingDistance > -x)
        {
            return SlideVector.up;
        }

        if (y + SlidingDistance < x && y < -x - SlidingDistance)
        {
            return SlideVector.down;
        }

        return SlideVector.none;
    }
}
