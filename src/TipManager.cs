using UnityEngine;
using UnityEngine.UI;

public enum TipType
{
    SimpleTip,
    AlertTip
}

/// <summary>
/// Shows a tip view ("Tips/" plus the type name) with a text above the frames. A click on the tip
/// closes it; an alert's ConfirmBtn runs confirm first.
/// </summary>
public class TipManager : Singleton<TipManager>
{
    public void OpenTip(TipType type, string text, float time = 0, CallBack confirm = null)
    {
        GameObject tip = BundleManager.Instance.GetGameObject("Tips/" + type);
        UIUtils.AttachAndReset(tip, FrameManager.Instance.transform, type.ToString());
        tip.transform.Find("Text").GetComponent<Text>().text = text;
        UGUIEventListener.Get(tip, AudioManager.AudioSoundType.anniu1).onClick = (go) =>
        {
            Object.Destroy(tip);
        };
        if (type == TipType.AlertTip)
        {
            UGUIEventListener.Get(tip.transform.Find("ConfirmBtn").gameObject, AudioManager.AudioSoundType.anniu1).onClick = (go) =>
            {
                Object.Destroy(tip);
                if (confirm != null)
                {
                    confirm();
                }
            };
        }
    }
}
