/*
 * Drives an on-screen numeric keypad. Init gives each child of grid a NumKey whose type comes from
 * its child index, and it routes every press to UpdateNum. UpdateNum appends a digit or dispatches
 * Clear or Enter, then trims the shown text from the front. OnClickEnterKey compares the shown
 * text with the stored password and acts according to EnterType.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumKeyManagr : MonoBehaviour
{
    string pwd;
    public EnterType EnterType;
    /// <summary>
    /// While this is false, UpdateNum ignores every key. Init sets it to true.
    /// </summary>
    public bool IsReach { get; set; }

    public bool IsClearAll;
    /// <summary>
    /// 最多显示几个数字
    /// </summary>
    public int CanShow_Num;
    public Text Input_Num;
    public Transform grid;

    /// <summary>
    /// When true, the next key starts a fresh entry. Init, OnEnable and a full clear set it.
    /// </summary>
    bool isFirst;

    CallBack call;

    public void Init(string truePwd, CallBack callBack = null)
    {
        IsReach = true;
        isFirst = true;
        pwd = truePwd;
        call = callBack;
        for (int i = 0; i < grid.childCount; i++)
        {
            GameObject item = grid.GetChild(i).gameObject;
            NumKey key = item.GetComponent<NumKey>();
            if (key == null)
            {
                key = item.AddComponent<NumKey>();
            }
            // Child order decides each key's type: the child at index 0 gets KeyType value 1,
            // index 1 gets value 2, and so on. Each object is renamed to match its type.
            KeyType type = (KeyType)(i + 1);
            item.name = type.ToString();
            key.Init(type, UpdateNum);
        }
    }

    private void OnEnable()
    {
        Input_Num.text = string.Empty;
        isFirst = true;
    }

    public void UpdateNum(KeyType keyType)
    {
        if (IsReach == false)
        {
            return;
        }
        switch (keyType)
        {
            case KeyType.Clear:
                OnClickClearKey();
                break;
            case KeyType.Enter:
                OnClickEnterKey();
                break;
            case KeyType.E:
                Input_Num.text = Input_Num.text + keyType.ToString();
                break;
            case KeyType.Zero:
                // Zero appends the digit "0" instead of its enum value.
                Input_Num.text = Input_Num.text + 0;
                break;
            case KeyType.None:
                break;
            default:
                // Other digit keys append their numeric enum value, so a key whose value is 7 adds
                // "7".
                Input_Num.text = Input_Num.text + (int)keyType;
                break;
        }
        // Drops the front character once the text grows past CanShow_Num. For example, with
        // CanShow_Num 4, "12345" becomes "2345". On the first key after a reset, any text longer
        // than one character also loses its front character.
        if (Input_Num.text.Length > CanShow_Num || (isFirst && Input_Num.text.Length > 1))
        {
            Input_Num.text = Input_Num.text.Remove(0, 1);
        }
        isFirst = false;
    }
    /// <summary>
    /// 确定
    /// </summary>
    public virtual void OnClickEnterKey()
    {
        switch (EnterType)
        {
            case EnterType.ShowNum:
                break;
            case EnterType.DoorOpen:
                if (Input_Num.text == pwd)
                {
                    // The success sound plays at once, and the frame is marked passed 0.4 s later.
                    AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
                    SetTimeout.add(0.4f, delegate
                     {
                         FrameManager.Instance.CurrentFrame.CurPanel = null;
                         FrameManager.Instance.CurrentFrame.IsPass(true);
                     }, true);
                }
                else
                {
                    // A wrong code wipes the whole entry and marks the next key as a fresh start.
                    OnClickClearKey(true);
                }
                break;
            case EnterType.ShowItem:
                if (Input_Num.text == pwd && call != null)
                {
                    call();
                }
                break;
            case EnterType.None: break;
            default: break;
        }
    }
    /// <summary>
    /// 清除
    /// </summary>
    public virtual void OnClickClearKey(bool isClearAll = false)
    {
        if (string.IsNullOrEmpty(Input_Num.text) == false)
        {
            if (isClearAll)
            {
                Input_Num.text = string.Empty;
                isFirst = true;
            }
            else
            {
                // A plain Clear removes only the last character. It does nothing when the text is
                // already empty.
                Input_Num.text = Input_Num.text.Remove(Input_Num.text.Length - 1);
            }
        }
    }
}
