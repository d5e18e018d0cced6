/*
 * A dial whose click turns the cursor back by degree around z and then fires the callback. IsTrue
 * reads the resulting angle and compares it with the target angle.
 */
using UnityEngine;

public class RotateCursorItem : MonoBehaviour
{
    public RectTransform cursor;
    public float angle;
    public int degree;

    #region 方法
    /// <summary>
    /// 初始化拨盘
    /// </summary>
    /// <param name="callBack">回调</param>
    public void Init(CallBack callBack)
    {
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu1).onClick = delegate (GameObject go)
        {
            OnClick(callBack);
        };
        cursor.localEulerAngles = Vector3.zero;
    }
    /// <summary>
    /// 当拨盘按钮点击的时候
    /// </summary>
    /// <param name="callBack"></param>
    void OnClick(CallBack callBack)
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu3, false);
        cursor.localEulerAngles = new Vector3(cursor.localEulerAngles.x, cursor.localEulerAngles.y, cursor.localEulerAngles.z - degree);

        if (callBack != null)
        {
            callBack();
        }
    }
    /// <summary>
    /// 判断是否正确位置
    /// </summary>
    /// <returns>正确是true,否则false</returns>
    public bool IsTrue()
    {
        // Adding 0.001 before truncating makes a value read back just under a whole degree, such
        // as 89.9999, still count as 90.
        int curAngle = (int)(cursor.localEulerAngles.z + 0.001f);
        // Maps angles above 180 to negative ones, for example 270 to -90, so the target angle is
        // compared in the range -179 to 180.
        if (curAngle > 180)
        {
            curAngle -= 360;
        }
        return angle == curAngle;
    }
    #endregion
}
