/*
 * Runs a sliding-lock level in which HuaDongDuiHuanSuo calls IsTrue when solved. IsTrue closes the
 * panel and slides doorImage one width to the right over one second, marking the level passed when
 * the move ends. Open stores the start position of doorImage in logVec so that ResetFrame can put
 * it back after huaDong.Sync.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_23 : LevelFrame
{
    public GameObject openBtn;
    public RectTransform doorImage;
    public HuaDongDuiHuanSuo huaDong;
    private Vector2 logVec;

    public override void Open()
    {
        base.Open();

        huaDong.Init(IsTrue);

        logVec = new Vector2( doorImage.localPosition.x, doorImage.localPosition.y);

        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            if (isPass == false)
                CurPanel = panels[1];
        };
    }

    public override void ResetFrame()
    {
        base.ResetFrame();
        huaDong.Sync();
        doorImage.localPosition = logVec;
    }

    void IsTrue()
    {
        CurPanel = null;
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu4, false);
        var anim = GameTool.GetCom<CommonAnimation>(doorImage.gameObject);
        anim.pointList.Clear();
        anim.time = 1f;
        anim.pointList.Add(logVec);
        // The end point is the start x plus the image width: for example, x 100 with width 300
        // ends at 400, with the same y.
        anim.pointList.Add(new Vector2(doorImage.rect.width+logVec.x,logVec.y));
        // isPass is set only when the animation reaches its last point, so a click on the door
        // still opens panels[1] during the slide.
        anim.pointEndAction = (() => { isPass = true;});
        anim.Play();
    }
}
