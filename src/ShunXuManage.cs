/*
 * Checks a sequence of button presses against a key string. Each child of grid appends its object
 * name to the entry when clicked. SetPwd keeps the entry only while it is a prefix of the key, and
 * it fires the callback once the whole key has been entered.
 */
using UnityEngine;

public class ShunXuManage : MonoBehaviour
{
    public Transform grid;
    string pwd;
    string keyMima;
    int mimalength;

    CallBack call;
    public void Init(string mima, CallBack callBack)
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            GameObject go = grid.GetChild(i).gameObject;
            UGUIEventListener.Get(go, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject temp)
              {
                  SetPwd(go.name);
              };
        }
        call = callBack;
        pwd = string.Empty;
        keyMima = mima;
        mimalength = mima.Length;
    }
    public void Sync()
    {
        pwd = string.Empty;
    }
    void SetPwd(string num)
    {
        pwd += num;
        // For example, with key "312", pressing "3" then "1" is kept, while "3" then "2" clears
        // the entry.
        string prefix = keyMima.Substring(0, pwd.Length);
        if (pwd == prefix)
        {
            if (pwd.Length >= mimalength)
            {
                if (call != null)
                {
                    AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
                    call();
                }
                // The entry is cleared after a full match whether or not a callback is set, so the
                // next press starts over.
                pwd = string.Empty;
            }
        }
        else
        {
            pwd = string.Empty;
        }
    }
}
