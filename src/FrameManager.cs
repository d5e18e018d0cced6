/*
 * Opens and tears down UI screens under the canvas and fits the canvas scaler to the screen's
 * aspect ratio. OpenFrame passes a type name or path to OpenFrameAc. CreateFrame reuses a child
 * frame with that name or loads the prefab from the bundle. OpenFrameAc then destroys the previous
 * level and main frames, shows or hides the banner ad, attaches the menu to level frames and opens
 * the new frame. CurrentFrame and mainFrame hold the screens that the next open destroys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
//界面管理
public class FrameManager : MonoBehaviour
{
    public static List<AssetBundle> spriteABList = new List<AssetBundle>();
    private static FrameManager instance;

    public Canvas canvas;
    public static float canvasScale;
    public static int pixelWidth;
    public static int pixelHeight;

    ///<summary>
    ///获取单例.
    ///</summary>
    public static FrameManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Looked up once through the GameObject named Canvas, then cached.
                instance = GameObject.Find("Canvas").GetComponent<FrameManager>();
            }
            return instance;
        }
    }
    public LevelFrame CurrentFrame { get; set; }
    public Frame mainFrame { get; set; }

    public void Init()
    {
        Vector2 devRes = GetComponent<CanvasScaler>().referenceResolution;
        float deviceRatio = devRes.y / devRes.x;

        float curRatio = Screen.height * 1.0f / Screen.width;

        // A screen taller than the reference matches width (0); a wider one matches height (1).
        // With a 1080x1920 reference, a 1080x2340 screen gives 2.17 > 1.78, so width is matched
        // and canvasScale = 1080/1080 = 1. A 1536x2048 screen gives 1.33, so height is matched and
        // canvasScale = 2048/1920 ≈ 1.07.
        GetComponent<CanvasScaler>().matchWidthOrHeight = curRatio > deviceRatio ? 0 : 1;

        if (curRatio > deviceRatio)
        {
            canvasScale = Screen.width / devRes.x;
        }
        else
        {
            canvasScale = Screen.height / devRes.y;
        }
    }

    private Frame OpenFrameAc(string framePath, bool isLevel, string frameName = null, Action finishCallback = null)
    {
        // CreateFrame takes this first argument as its name, so it serves both as the Frames/
        // bundle path and as the name compared with existing frames. A null result skips
        // everything below: an empty name, a failed load, or reopening the current level frame,
        // which is reset instead.
        Frame frame = CreateFrame(framePath, isLevel, frameName);
        if (frame != null)
        {
            // Runs after the new frame is created, so both the previous level frame and the
            // previous main frame are torn down whatever the new frame's type is, unless the main
            // frame is the one being opened again.
            DestroyCurrentFrame(frame.name);
            // These as-casts rely on Unity's object-to-bool conversion, which is true only when
            // the frame is of that type.
            if (frame as LevelFrame)
            {
                CurrentFrame = (LevelFrame)frame;
                if (GoogleMobileAdsMgr.Instance != null && GoogleMobileAdsMgr.Instance.BannerView != null)
                {
                    GoogleMobileAdsMgr.Instance.BannerView.Show();
                }
            }
            if (!isLevel && frame as MainFrame)
            {
                mainFrame = frame;
                if (GoogleMobileAdsMgr.Instance != null && GoogleMobileAdsMgr.Instance.BannerView != null)
                {
                    GoogleMobileAdsMgr.Instance.BannerView.Hide();
                }
            }
            if (isLevel)
            {
                // Destroy takes effect at the end of the frame, so moving an existing MenuFrame
                // under the new level frame keeps it alive even though its old parent was
                // destroyed above. Only a newly loaded menu is opened here.
                if (MenuFrame.Instance == null)
                {
                    GameObject obj = BundleManager.Instance.GetGameObject("frames/MenuFrame");
                    if (obj)
                    {
                        UIUtils.AttachAndReset(obj, frame.transform, null);
                        obj.GetComponent<Frame>().Open();
                    }
                }
                else
                {
                    UIUtils.AttachAndReset(MenuFrame.Instance.gameObject, frame.transform);
                }
            }
            frame.Open();
            if (finishCallback != null)
            {
                finishCallback();
            }
        }
        return frame;
    }

    private void DestroyCurrentFrame(string frameName)
    {
        if (CurrentFrame != null)
        {
            DestroyFrame(CurrentFrame);
        }
        if (mainFrame != null && mainFrame.name != frameName)
        {
            DestroyFrame(mainFrame);
        }
    }

    private void DestroyFrame(Frame frame)
    {
        // Temporary audio sources are cleared with each destroyed frame, so sounds that screen
        // started stop with it.
        frame.Close();
        AudioManager.Instance.ClearAllTempAudio();
        Destroy(frame.gameObject);
        GC.Collect();
    }

    private Frame CreateFrame(string frameName, bool isLevel = false, string framePath = null)
    {
        if (string.IsNullOrEmpty(frameName))
        {
            return null;
        }
        else
        {
            if (CurrentFrame != null && frameName == CurrentFrame.name)
            {
                CurrentFrame.ResetFrame();
                return null;
            }
        }

        // Only the first Frame among the children, inactive ones included, is checked, so an
        // existing frame is reused only when it comes first; otherwise a new copy is loaded.
        Frame frame = GetComponentInChildren<Frame>(true);
        if (frame == null || frame.name != frameName)
        {
            var frameObj = BundleManager.Instance.GetGameObject("Frames/" + frameName);

            if (frameObj)
            {
                UIUtils.AttachAndReset(frameObj, transform);
                frame = frameObj.GetComponent<Frame>();
                frame.InitData();
            }
            else
            {
                TipManager.Instance.OpenTip(TipType.SimpleTip, "加载界面失败");
                return null;
            }
        }
        // As the first sibling it renders behind the canvas's other children.
        frame.transform.SetAsFirstSibling();
        return frame;
    }

    public T OpenFrame<T>(bool isLevel = false, string frameName = null, Action finishCallback = null) where T : Frame
    {
        // The type name serves as the frame name, e.g. OpenFrame<MainFrame>() loads
        // Frames/MainFrame.
        return (T)OpenFrameAc(GetFrameType<T>(), isLevel, frameName, finishCallback);
    }

    public Frame OpenFrame(string framePath, bool isLevel = false, string frameName = null, Action finishCallback = null)
    {
        return OpenFrameAc(framePath, isLevel, frameName, finishCallback);
    }

    public T GetFrame<T>() where T : Frame
    {
        // Without includeInactive this finds only active frames.
        return GetComponentInChildren<T>();
    }

    private string GetFrameType<T>() where T : Frame
    {
        return typeof(T).ToString();
    }

    public void OpenLastFrame()
    {

    }

    void OnApplicationFocus()
    {

    }

    void OnDestroy()
    {

    }
}
