// Stand-ins for the Google Mobile Ads SDK (GoogleMobileAds.Api) and Unity Ads
// (UnityEngine.Advertisements): no network. Loads succeed and raise OnAdLoaded, views show until
// hidden and print whether they show, an interstitial raises opening then closed, a rewarded
// video is Finished.
// The `standIn…` switches are for tests only: they make loads fail and set the video's result.
using System;

namespace GoogleMobileAds { }

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom, Center }

    public class AdSize
    {
        public int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
    }

    public class AdRequest
    {
        public static bool standInFailLoads;
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

    public abstract class AdView
    {
        protected readonly string adUnitId;
        public bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected AdView(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = !AdRequest.standInFailLoads;
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
        }

        public void Destroy() { loaded = false; }
    }

    public class BannerView : AdView
    {
        public bool isShown = true; // a new view shows until it is hidden
        /// <summary>
        /// Size and position are ignored in this stub, so the two pixel getters below return fixed
        /// numbers for any banner, unlike the SDK, which reports the real pixel size of the banner.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }
        public void Show() { isShown = true; Console.WriteLine("[ad] " + adUnitId + " shown"); }
        public void Hide() { isShown = false; Console.WriteLine("[ad] " + adUnitId + " hidden"); }
        public float GetWidthInPixels() { return 600; }
        public float GetHeightInPixels() { return 500; }
    }

    public class InterstitialAd : AdView
    {
        public event EventHandler<EventArgs> OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Console.WriteLine("[ad] " + adUnitId + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static ShowResult standInResult = ShowResult.Finished;
        public static bool isInitialized;
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        /// <summary>
        /// In this stub, any placement counts as ready once Initialize has run, unlike Unity Ads,
        /// which reports readiness for each placement.
        /// </summary>
        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[ad] " + placementId + " " + standInResult);
            options.resultCallback?.Invoke(standInResult);
        }
    }
}
