/*
 * A pointer dial puzzle. One pointer from zhiZhens is shown at a time through CurZhiZhen. The two
 * number buttons step the pointer by 1 or 2, forward when shunTog is on or backward when niTog is
 * on, and each step adds an icon named after the new pointer. Six icons make a full entry, and
 * their names joined in order are compared with truePwd. A match fires the callback after 0.5 s; a
 * mismatch clears the icons and returns to the first pointer.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class ZhiZhenManage : MonoBehaviour
{
    public List<GameObject> zhiZhens;
    public Transform grid;
    public Image prefabIcon;
    public Toggle niTog;
    public Toggle shunTog;
    public GameObject num1Btn;
    public GameObject num2Btn;
    GameObject curZhiZhen;

    List<Image> images;

    CallBack call;
    string truePwd;
    /// <summary>
    /// The setter hides the previous pointer before showing the new one, so switching never leaves
    /// the old pointer active.
    /// </summary>
    GameObject CurZhiZhen
    {
        get { return curZhiZhen; }
        set
        {
            if (curZhiZhen != null)
            {
                curZhiZhen.SetActive(false);
            }
            curZhiZhen = value;
            curZhiZhen.SetActive(true);
        }
    }
    public void Init(string pwd, CallBack callBack)
    {
        truePwd = pwd;
        call = callBack;
        CurZhiZhen = zhiZhens[0];
        // The icon list is created only once and kept across later Init calls.
        if (images == null)
        {
            images = new List<Image>();
        }
        UGUIEventListener.Get(num1Btn, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            SetZhiZhen(1);
        };
        UGUIEventListener.Get(num2Btn, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            SetZhiZhen(2);
        };
    }
    public void Sync()
    {
        CurZhiZhen = zhiZhens[0];
        if (images != null)
        {
            ClearIcon();
        }
    }
    /// <summary>
    /// 设置针
    /// </summary>
    /// <param name="num">参数为几增加几</param>
    private void SetZhiZhen(int num)
    {
        // If neither toggle is on, the buttons do nothing. If both are on, shunTog takes priority.
        if (niTog.isOn || shunTog.isOn)
        {
            if (shunTog.isOn)
            {
                int index = zhiZhens.IndexOf(curZhiZhen);
                index += num;
                // Wraps forward over six pointers. For example, 5 + 2 = 7 becomes 1, and 4 + 2 = 6
                // becomes 0.
                if (index == 6)
                {
                    index = 0;
                }
                if (index == 7)
                {
                    index = 1;
                }
                CurZhiZhen = zhiZhens[index];
            }
            else
            {
                int index = zhiZhens.IndexOf(curZhiZhen);
                index -= num;
                // Wraps backward over six pointers. For example, 0 - 1 and 1 - 2 both give -1,
                // which becomes 5, and 0 - 2 = -2 becomes 4.
                if (index == -1)
                {
                    index = 5;
                }
                if (index == -2)
                {
                    index = 4;
                }
                CurZhiZhen = zhiZhens[index];
            }
            CreateIcon();
        }
    }
    void CreateIcon()
    {
        // After a matching entry the six icons remain, so further steps still move the pointer but
        // add no icon.
        if (images.Count >= 6)
        {
            return;
        }
        Image image = Instantiate(prefabIcon, grid);
        image.sprite = BundleManager.Instance.GetSprite("level14/" + CurZhiZhen.name);
        image.name = CurZhiZhen.name;
        image.gameObject.SetActive(true);
        images.Add(image);
        if (images.Count >= 6)
        {
            string pwd = string.Empty;
            for (int i = 0; i < images.Count; i++)
            {
                // The entry is the six pointer object names joined in the order the steps were
                // made.
                pwd += images[i].name;
            }
            if (pwd == truePwd)
            {
                SetTimeout.add(0.5f, call, true);
            }
            else
            {
                ClearIcon();
                // A wrong entry also puts the dial back on the first pointer, so the next attempt
                // starts from the same place.
                CurZhiZhen = zhiZhens[0];
            }
        }
    }
    void ClearIcon()
    {
        foreach (var item in images)
        {
            Destroy(item.gameObject);
        }
        images.Clear();
    }
}
