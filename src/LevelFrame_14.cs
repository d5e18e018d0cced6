/*
 * Level 14 combines a looping animation with a dial lock tied to the level_14 key data. Tapping
 * the animation pauses it, and a second tap opens the first panel. When the dial lock is solved,
 * OpenDoor slides the door right and passes the level. ResetFrame re-syncs the dials, restarts the
 * animation, clears the pause flag and puts the door back.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFrame_14 : LevelFrame {
    public CommonAnimation anim;
    public RectTransform doorImage;
    public ZhiZhenManage zhenManage;
    public float weightValue;
    private bool isStop;
    private Vector2 logVec;

    public override void Open()
    {
        base.Open();
        zhenManage.Init(KeyData.level_14.ToString(),OpenDoor);
        logVec = new Vector2(doorImage.localPosition.x,doorImage.localPosition.y);
        UGUIEventListener.Get(anim.gameObject, AudioManager.AudioSoundType.anniu1).onClick = (obj) =>
          {
              StopFengSan();
          };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick +=
                 (obj) =>
                 {
                     if (!isPass)
                     {
                         CurPanel = panels[1];
                     }
                 };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        zhenManage.Sync();
        anim.Play();
        // This must reset together with anim.Play; otherwise the next tap would open the panel
        // while the animation is running.
        isStop = false;
        doorImage.localPosition = logVec;
    }

    /// <summary>
    /// The first tap pauses the animation and sets isStop. Only later taps open panels[0].
    /// </summary>
    private void StopFengSan()
    {
        if (isStop)
        {
            CurPanel = panels[0];
        }
        else
        {
            anim.Pause();
            isStop = true;
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1,false);
        }
    }
    private void OpenDoor()
    {
        
            CurPanel = null;
            CommonAnimation comAnim = GameTool.GetCom<CommonAnimation>(doorImage.gameObject);
            comAnim.pointList.Clear();
            comAnim.time = 1f;
            comAnim.pointList.Add(logVec);
            // The door moves right by its width less weightValue. For example, with x 100, width
            // 300 and weightValue 40, it ends at x 360, so 40 units stay covered.
            comAnim.pointList.Add(new Vector2(logVec.x + doorImage.rect.width - weightValue, logVec.y));
            comAnim.pointEndAction = () =>
            {
                IsPass();
            };
            comAnim.Play();
    }
}
