/*
 * Base for UI screens: InitData strips the "(Clone)" suffix and hides the new instance, and Open
 * hides every listed sub-panel before showing the screen, so each opening starts with no panel
 * visible.
 */
using System.Collections.Generic;
using UnityEngine;

//界面基类
public class Frame : MonoBehaviour
{
    public List<GameObject> panels;

    public void InitData()
    {
        this.name = this.name.Replace("(Clone)", string.Empty);
        gameObject.SetActive(false);
    }

    public virtual void Open()
    {
        if (panels != null && panels.Count >= 1)
        {
            for (int i = 0; i < panels.Count; i++)
            {
                panels[i].SetActive(false);
            }
        }
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
