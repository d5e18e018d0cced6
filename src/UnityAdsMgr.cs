/*
 * Shows a Unity Ads rewarded video and grants a hint for the current level when the video is
 * watched to the end. CreateRequest must run first: it initializes the SDK with the id from
 * MainController, with test mode off.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsMgr : Singleton<UnityAdsMgr>
{
    string gameId;
    public void CreateRequest()
    {
        gameId = MainController.Instance.AndroidId;
        Advertisement.Initialize(gameId, false);
        Debug.Log(gameId + " Initializ");
    }

    public void OnClick()
    {
        if(Advertisement.isInitialized)
            UnityAdsRewardAd("rewardedVideo");
        else
        {
            TipManager.Instance.OpenTip(TipType.AlertTip, "初始化失败");
        }
    }

    public void UnityAdsRewardAd(string zone)
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };

        // If the zone has not finished loading, nothing is shown and the player gets no tip, only
        // a log line.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
        else
        {
            Debug.Log("初始化成功，没有加载完毕" + gameId);
        }
    }

    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                TipManager.Instance.OpenTip(TipType.AlertTip, "视频播放失败");
                break;
            case ShowResult.Skipped:
                TipManager.Instance.OpenTip(TipType.AlertTip, "视频没有观看结束");
                break;
            case ShowResult.Finished:
                // A finished video stores a hint flag for the current frame's level and then opens
                // the hint node.
                Singleton<DataManage>.instance.SetSelectLevel(new SelectLevel{id=FrameManager.Instance.CurrentFrame.FrameLevel,hint=true});
                NodeManager.OpenNode<HintNode>(null, true, true);
                break;
        }
    }
}
