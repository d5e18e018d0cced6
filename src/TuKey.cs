/*
 * Several small puzzle pieces, plus TuKeyManager, which builds or wires them according to tuType.
 * Each piece's callback leads back to TuKeyManager.OnClick, which checks the puzzle. For DianJi
 * and LeiJia, every piece's IsTrue must hold. For ShuRu and YiDong, the names of the tapped or
 * pulled objects must spell a key from KeyData in order. Success goes through OpenDoor, or for
 * YiDong through the stored callback. TuKeyDrag and TuKeyJiaoHuan are not created by the manager
 * and report only through their own callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


/// <summary>
/// A tile toggled between hidden and shown by clicking. Its CanvasGroup alpha is the state, and
/// alphaNum says which state is correct.
/// </summary>
public class TuKeyDianJi : MonoBehaviour
{
    CanvasGroup group;
    int alphaNum;
    CallBack call;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="alpha"></param>
    /// <param name="callBack"></param>
    public void Init(int alpha, CallBack callBack)
    {
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            OnClick();
        };

        // group must be fetched before Sync runs, because Sync writes its alpha and starts the
        // tile hidden.
        group = GetComponent<CanvasGroup>();
        alphaNum = alpha;

        call = callBack;
        Sync();
    }
    public void Sync()
    {
        group.alpha = 0;
    }
    /// <summary>
    /// 判断是否正确
    /// </summary>
    /// <returns></returns>
    public bool IsTrue()
    {
        // Any alphaNum of 1 or more means the tile must end up fully visible; 0 or less means it
        // must be hidden.
        if (alphaNum >= 1)
        {
            return group.alpha == 1;//可见
        }
        else
        {
            return group.alpha == 0;//不可见
        }
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    void OnClick()
    {
        // A threshold of 0.8 is used instead of equality, so any alpha at or above 0.8 counts as
        // shown and gets hidden. Anything lower becomes fully shown.
        group.alpha = (group.alpha >= 0.8f) ? 0 : 1;//设置显示或隐藏
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1, false);
        if (call != null)
        {
            call();
        }
    }
}
/// <summary>
/// Lets dragGo be pulled only vertically within its parent. On release it snaps back to where the
/// drag began and reports this object's name.
/// </summary>
public class TuKeyDrag : MonoBehaviour
{
    Vector3 oldPos;
    public GameObject dragGo;
    public RectTransform grid;
    CallBack<string> call;

    public void Init(CallBack<string> callBack)
    {
        call = callBack;
        UGUIEventListener.Get(dragGo, AudioManager.AudioSoundType.anniu1).onDragStart = OnDragStart;
        UGUIEventListener.Get(dragGo, AudioManager.AudioSoundType.anniu1).onDrag = OnDrag;
        UGUIEventListener.Get(dragGo, AudioManager.AudioSoundType.anniu1).onDragEnd = OnDragEnd;
    }
    private void OnDragStart(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        RectTransform rect = go.GetComponent<RectTransform>();
        // The start position is kept so OnDragEnd can put the handle back.
        oldPos = rect.localPosition;
    }
    private void OnDrag(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        RectTransform rect = go.GetComponent<RectTransform>();
        Vector2 localPoint;
        // Converts the pointer's screen position into the parent's local space through the main
        // camera. If the conversion fails, the handle does not move for that event.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)rect.parent, eventData.position, Camera.main, out localPoint))
        {
            // x is kept at its current value, so the handle moves only up and down.
            localPoint.x = rect.localPosition.x;
            // Clamps y between 0 and minus the grid height. For example, with a grid height of
            // 200, a pointer at y = -250 is held at -200 and one at y = 30 is held at 0.
            if (localPoint.y > 0)
            {
                localPoint.y = 0;
            }
            if (localPoint.y < -grid.rect.height)
            {
                localPoint.y = -grid.rect.height;
            }
            rect.localPosition = localPoint;
        }
    }
    private void OnDragEnd(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        RectTransform rect = go.GetComponent<RectTransform>();
        // The handle always returns to its start, so a drag leaves no lasting position and only
        // the callback records it.
        rect.localPosition = oldPos;
        if (call != null)
        {
            // Reports the name of this component's own object, not the name of the dragged go.
            call(gameObject.name);
        }
    }
}
/// <summary>
/// Four images whose sprites rotate one step per click. The piece is solved when each sprite's name
/// equals its image object's name.
/// </summary>
public class TuKeyJiaoHuan : MonoBehaviour
{
    public Image Image1;
    public Image Image2;
    public Image Image3;
    public Image Image4;
    List<Sprite> sprites;

    CallBack call;
    public void Init(CallBack callBack)
    {
        call = callBack;
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            OnClick();
        };
        // Snapshot of the starting sprites. Sync uses it to restore the initial arrangement.
        sprites = new List<Sprite>() { Image1.sprite, Image2.sprite, Image3.sprite, Image4.sprite };
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    void OnClick()
    {
        // Shifts every sprite one image along and wraps the last to the first. For example,
        // sprites A, B, C, D on images 1 to 4 become D, A, B, C.
        Sprite sprite = Image4.sprite;
        Image4.sprite = Image3.sprite;
        Image3.sprite = Image2.sprite;
        Image2.sprite = Image1.sprite;
        Image1.sprite = sprite;

        Image4.SetNativeSize();
        Image3.SetNativeSize();
        Image2.SetNativeSize();
        Image1.SetNativeSize();
        // call is invoked without a null check, so Init must receive a callback before any click.
        call();
    }
    /// <summary>
    /// 判断是否正确
    /// </summary>
    /// <returns></returns>
    public bool IsTrue()
    {
        return Image1.sprite.name == Image1.gameObject.name
            && Image2.sprite.name == Image2.gameObject.name
            && Image3.sprite.name == Image3.gameObject.name
            && Image4.sprite.name == Image4.gameObject.name;
    }

    public void Sync()
    {
        // Only an empty snapshot returns early; otherwise exactly four sprites are read back.
        if (sprites.Count < 1)
        {
            return;
        }
        Image1.sprite = sprites[0];
        Image2.sprite = sprites[1];
        Image3.sprite = sprites[2];
        Image4.sprite = sprites[3];

        Image4.SetNativeSize();
        Image3.SetNativeSize();
        Image2.SetNativeSize();
        Image1.SetNativeSize();
    }
}
/// <summary>
/// A single digit wheel. Each click raises the value by one and wraps from 9 to 0, and the shown
/// sprite is loaded as "level10/" plus the digit. IsTrue compares the value with the target digit
/// character.
/// </summary>
public class TuKeyLeiJia : MonoBehaviour
{
    public Image num;
    public int _value;
    CallBack call;
    char trueNum;

    public void Init(char digit, CallBack callBack)
    {
        // Sync runs before the fields are stored. It sets the value to 0 and loads that sprite, so
        // num must already be assigned.
        Sync();
        trueNum = digit;
        call = callBack;
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            OnClick();
        };
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    void OnClick()
    {
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu3, false);
        _value++;
        if (_value > 9)
        {
            _value = 0;
        }
        SetSprite();
        if (call != null)
        {
            call();
        }
    }
    void SetSprite()
    {
        num.sprite = BundleManager.Instance.GetSprite("level10/" + _value.ToString());
        num.SetNativeSize();
    }
    /// <summary>
    /// 判断是否正确
    /// </summary>
    /// <returns></returns>
    public bool IsTrue()
    {
        // trueNum must be a digit character, which is parsed to its number, so '7' compares
        // against 7.
        return _value == int.Parse(trueNum.ToString());
    }
    public void Sync()
    {
        _value = 0;
        SetSprite();
    }
}
public class TuKeyManager : MonoBehaviour
{
    public Transform grid;
    public GameObject prefabDianJi;
    public GameObject prefabShuRu;
    public GameObject prefabYiDong;
    public int shuRuItemNum;
    public TuType tuType;
    /// <summary>
    /// pwd holds the YiDong pull order so far, and shuRuMiMa holds the ShuRu tap entry so far.
    /// </summary>
    string pwd;
    string shuRuMiMa;
    List<TuKeyDianJi> tuKeyDianJis;
    List<TuKeyLeiJia> tuKeyLeiJias;
    List<TuKeyYiDong> tuKeyYiDongs;

    CallBack call;
    /// <summary>
    /// Each time the panel is enabled, the ShuRu entry is cleared and the DianJi and LeiJia pieces
    /// are reset. Only lists with at least two pieces are reset, and YiDong sliders are reset by
    /// ResetManager instead.
    /// </summary>
    private void OnEnable()
    {
        shuRuMiMa = string.Empty;
        if (tuKeyDianJis != null && tuKeyDianJis.Count > 1)
        {
            for (int i = 0; i < tuKeyDianJis.Count; i++)
            {
                tuKeyDianJis[i].Sync();
            }
        }
        if (tuKeyLeiJias != null && tuKeyLeiJias.Count > 1)
        {
            for (int i = 0; i < tuKeyLeiJias.Count; i++)
            {
                tuKeyLeiJias[i].Sync();
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="callBack">回调</param>
    public void Init(CallBack callBack = null)
    {
        switch (tuType)
        {
            case TuType.DianJi:
                // One tile is created per entry in dianjiData, and each entry becomes that tile's
                // target visibility.
                List<int> list = Singleton<KeyData>.Instance.dianjiData;
                tuKeyDianJis = new List<TuKeyDianJi>();
                for (int i = 0; i < list.Count; i++)
                {
                    GameObject go = Instantiate(prefabDianJi, grid);
                    // Objects are named by index. ShuRu and YiDong append go.name to their
                    // entries, so these indices are the characters the keys are compared with.
                    go.name = i.ToString();
                    TuKeyDianJi script = go.GetComponent<TuKeyDianJi>();
                    if (script == null)
                    {
                        script = go.AddComponent<TuKeyDianJi>();
                    }
                    // The lambda calls OnClick with no object. That is enough for the DianJi
                    // branch, which only checks IsTrue on all tiles.
                    script.Init(list[i], () => { OnClick(); });
                    tuKeyDianJis.Add(script);
                }
                break;
            case TuType.ShuRu:
                for (int i = 0; i < shuRuItemNum; i++)
                {
                    GameObject go = Instantiate(prefabShuRu, grid);
                    go.name = i.ToString();
                    go.SetActive(true);
                    UGUIEventListener.Get(go, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject tempGo)
                    {
                        OnClick(go);
                    };
                }
                break;
            case TuType.YiDong:
                // Only YiDong stores callBack. The other types finish through OpenDoor.
                call = callBack;
                tuKeyYiDongs = new List<TuKeyYiDong>();
                for (int i = 0; i < shuRuItemNum; i++)
                {
                    GameObject go = Instantiate(prefabYiDong, grid);
                    go.name = i.ToString();
                    go.SetActive(true);
                    TuKeyYiDong script = go.GetComponent<TuKeyYiDong>();
                    if (script == null)
                    {
                        script = go.AddComponent<TuKeyYiDong>();
                    }
                    // Index i is cast to TuYiDongType, which also picks the slider's logo sprite
                    // as "level12/" plus the type name.
                    script.Init((TuYiDongType)i, OnClick);
                    tuKeyYiDongs.Add(script);
                }
                break;
            case TuType.LeiJia:
                // The digits of level_10 are read in order, and child i is given digit i, so grid
                // must not have more children than level_10 has digits.
                char[] trueValue = KeyData.level_10.ToString().ToCharArray();

                tuKeyLeiJias = new List<TuKeyLeiJia>();
                for (int i = 0; i < grid.childCount; i++)
                {
                    GameObject go = grid.GetChild(i).gameObject;
                    go.name = i.ToString();
                    // These children are expected to carry TuKeyLeiJia already; it is not added
                    // here.
                    TuKeyLeiJia script = go.GetComponent<TuKeyLeiJia>();
                    script.Init(trueValue[i], () => { OnClick(); });
                    tuKeyLeiJias.Add(script);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 重设数据
    /// </summary>
    public void ResetManager()
    {
        if (tuKeyYiDongs != null && tuKeyYiDongs.Count > 0)
        {
            foreach (TuKeyYiDong item in tuKeyYiDongs)
            {
                item.Sync();
            }
        }
    }
    /// <summary>
    /// 当点击按钮的时候
    /// </summary>
    /// <param name="go">为点击的按钮</param>
    public void OnClick(GameObject go = null)
    {
        switch (tuType)
        {
            case TuType.DianJi:
                // Find returns the first tile that is not yet right, so null means every tile is
                // solved.
                TuKeyDianJi wrongDianJi = tuKeyDianJis.Find(p => !p.IsTrue());
                if (wrongDianJi == null)
                {
                    OpenDoor();
                }
                break;
            case TuType.ShuRu:
                // Each tap appends the tile's name, which is its index. For example, with key
                // "2013", tapping tiles 2, 0, 1 and 3 opens the door.
                shuRuMiMa += go.name;
                string trueKey = KeyData.level_4;
                // A tap that leaves the entry no prefix of the key clears it, and a full-length
                // match opens the door.
                string prefix = trueKey.Substring(0, Math.Min(shuRuMiMa.Length, trueKey.Length));
                if (prefix == shuRuMiMa)
                {
                    if (shuRuMiMa.Length == trueKey.Length)
                    {
                        OpenDoor();
                    }
                }
                else
                {
                    shuRuMiMa = string.Empty;
                }
                break;
            case TuType.YiDong:
                // Sliders must be pulled in the order given by trueOrder. A correct pull turns its
                // title green and locks the slider. A wrong pull turns it red, clears the entry,
                // and resets every slider after 0.4 s.
                pwd += go.name;
                string trueOrder = KeyData.level_12;
                // pwd never grows longer than trueOrder, because it is cleared on reaching full
                // length, so the Substring stays in range.
                string orderPrefix = trueOrder.Substring(0, pwd.Length);
                if (pwd == orderPrefix)
                {
                    // For example, with order "201", pulling slider 2 and then slider 0 turns both
                    // titles green and locks them.
                    go.GetComponent<TuKeyYiDong>().SetTitle(false);
                    // Once the whole order is pulled, the callback runs after the controller's
                    // wait time.
                    if (pwd.Length >= trueOrder.Length)
                    {
                        if (call != null)
                        {
                            SetTimeout.add(MainController.Instance.waitTime, call, true);
                        }
                        pwd = string.Empty;
                    }
                }
                else
                {
                    go.GetComponent<TuKeyYiDong>().SetTitle(true);
                    pwd = string.Empty;
                    SetTimeout.add(0.4f, delegate
                     {
                         for (int i = 0; i < tuKeyYiDongs.Count; i++)
                         {
                             // The delayed reset also re-enables sliders that were already locked
                             // green, so the whole order must be pulled again.
                             tuKeyYiDongs[i].Sync();
                         }
                     }, true);
                }
                break;
            case TuType.LeiJia:
                // Same rule as DianJi: the door opens only when no wheel is left wrong.
                TuKeyLeiJia wrongLeiJia = tuKeyLeiJias.Find(p => !p.IsTrue());
                if (wrongLeiJia == null)
                {
                    OpenDoor();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 打开门
    /// </summary>
    private void OpenDoor()
    {
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
        // The sound plays immediately. After 0.4 s the current panel is cleared and the frame is
        // marked as passed.
        SetTimeout.add(0.4f, delegate
         {
             FrameManager.Instance.CurrentFrame.CurPanel = null;
             FrameManager.Instance.CurrentFrame.IsPass(true);
         }, true);
    }
}
/// <summary>
/// A pull slider. On pointer up it snaps to the maximum if pulled past ratio and reports itself, or
/// otherwise snaps back to the minimum. SetTitle shows the manager's verdict and locks the slider
/// when the verdict is correct.
/// </summary>
public class TuKeyYiDong : MonoBehaviour
{
    public float ratio;
    public Image log;
    public Image title;
    public Slider slider;
    public TuYiDongType tuType;
    CallBack<GameObject> call;

    public void Init(TuYiDongType _tuType, CallBack<GameObject> callBack = null)
    {
        // Sync runs first to reset the title sprite, re-enable the slider and set its value to 0.
        Sync();
        tuType = _tuType;
        call = callBack;
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu1).onUp = OnUp;
        log.sprite = BundleManager.Instance.GetSprite("level12/" + tuType.ToString());
    }
    public void Sync()
    {
        title.sprite = BundleManager.Instance.GetSprite("level8/touming");
        slider.interactable = true;
        slider.value = 0;
    }
    public void SetTitle(bool isRed)
    {
        title.sprite = BundleManager.Instance.GetSprite("level12/" + (isRed ? "red" : "green"));
        AudioManager.Instance.PlayTempSound(isRed ? AudioManager.AudioSoundType.error : AudioManager.AudioSoundType.anniu4, false);
        // Green locks the slider. Red leaves it usable until the manager's delayed Sync resets it.
        if (!isRed)
        {
            slider.interactable = isRed;
        }
    }
    void OnUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Locked sliders ignore releases, so a correct pull cannot be reported twice.
        if (slider.interactable == false)
        {
            return;
        }

        float value = slider.value;
        // The value is read before snapping. For example, with ratio 0.8, a release at 0.9 snaps
        // to the maximum and reports, while 0.5 snaps to the minimum and only plays a sound.
        slider.value = value > ratio ? slider.maxValue : slider.minValue;
        if (value > ratio)
        {
            if (call != null)
            {
                call(gameObject);
            }
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1, false);
        }
    }
}
