/*
 * Sets up one tile of a rotation puzzle and checks it. Init loads the tile's sprite from the
 * bundle under "level8/", applies its starting z rotation and records the sprite name. IsTrue then
 * compares that sprite name and the current z angle with what the tile's vector slot requires. The
 * vector field is not set here, so it must be assigned before IsTrue gives a useful answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuaDongSuoItem : MonoBehaviour
{
    #region 属性
    public HuaDongVector vector;
    public RectTransform rect;
    public string tuPian;
    public Vector2 pos;
    #endregion

    #region 方法
    /// <summary>
    /// 初始化物体
    /// </summary>
    /// <param name="dongData">物体数据</param>
    public void Init(HuaDongData dongData)
    {
        // The RectTransform is cached here and IsTrue reads rect, so Init must run before IsTrue
        // is called.
        rect = GetComponent<RectTransform>();
        Sprite sprite = BundleManager.Instance.GetSprite("level8/" + dongData.tuName);
        gameObject.GetComponent<Image>().sprite = sprite;
        // dongData.vec is applied directly as the z angle in degrees.
        rect.localRotation = Quaternion.Euler(0, 0, dongData.vec);
        tuPian = dongData.tuName;
    }
    /// <summary>
    /// 判断当前物体是否在正确位置
    /// </summary>
    /// <returns>是否正确</returns>
    public bool IsTrue()
    {
        bool istrue = false;
        switch (vector)
        {
            case HuaDongVector.ZuoShang:
                // eulerAngles.z is read back in the 0 to 360 range, so a rotation of -90 reads as
                // 270, and 270 - 360 gives the -90 being tested.
                istrue = tuPian == KeyData.jiao && (rect.localRotation.eulerAngles.z - 360) == -90;
                break;
            case HuaDongVector.Shang:
            case HuaDongVector.Xia:
                istrue = tuPian == KeyData.bian && rect.localRotation.eulerAngles.z == 90;
                break;
            case HuaDongVector.YouShang:
                istrue = tuPian == KeyData.jiao && rect.localRotation.eulerAngles.z == 180;
                break;
            case HuaDongVector.Zuo:
            case HuaDongVector.You:
                istrue = tuPian == KeyData.bian && rect.localRotation.eulerAngles.z == 0;
                break;
            case HuaDongVector.Kong:
                istrue = tuPian == KeyData.kong && rect.localRotation.eulerAngles.z == 0;
                break;
            case HuaDongVector.ZuoXia:
                istrue = tuPian == KeyData.jiao && rect.localRotation.eulerAngles.z == 0;
                break;
            case HuaDongVector.Youxia:
                istrue = tuPian == KeyData.jiao && rect.localRotation.eulerAngles.z == 90;
                break;
            default: break;
        }
        return istrue;
    }
    #endregion
}
