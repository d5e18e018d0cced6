/*
 * Level 13 has two swap buttons that both report to IsTrue. When both are in their correct state,
 * the door image slides left by its own width and the level passes at the end of the slide.
 * ResetFrame re-syncs both buttons and puts the door back at its recorded position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class LevelFrame_13 : LevelFrame {
    public TuKeyJiaoHuan leftBtn;
    public TuKeyJiaoHuan rightBtn;
    public RectTransform doorImage;
    private Vector2 logVec;
    public override void Open()
    {
        base.Open();
        leftBtn.Init(IsTrue);
        rightBtn.Init(IsTrue);
        // The door's starting position is recorded on Open. Both the slide and ResetFrame depend
        // on it, so it must be taken before the door moves.
        logVec = new Vector2(doorImage.localPosition.x, doorImage.localPosition.y);
        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += (obj) =>
         {
             if (!isPass)
             {
                 CurPanel = panels[0];
             }
         };


    }
    public override void ResetFrame()
    {
        base.ResetFrame();
        leftBtn.Sync();
        rightBtn.Sync();
        doorImage.localPosition = logVec;
    }
    private void IsTrue()
    {
        if (leftBtn.IsTrue() && rightBtn.IsTrue())
        {
            // Clears the open panel before the animation so the door slide is visible.
            CurPanel = null;
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
            CommonAnimation comAnim = GameTool.GetCom<CommonAnimation>(doorImage.gameObject);
            comAnim.pointList.Clear();
            comAnim.time = 1f;
            comAnim.pointList.Add(logVec);
            // This is the end point. For example, if logVec is (100, 0) and the width is 300, the
            // door moves to (-200, 0), one full width to the left.
            comAnim.pointList.Add(new Vector2(logVec.x - doorImage.rect.width, logVec.y));
            comAnim.pointEndAction = () =>
            {
                IsPass();
            };
            comAnim.Play();
        }
    }
}
