/*
 * Loads Google Mobile Ads box, banner and interstitial ads when the object starts, and keeps
 * reloading them on timers. Awake publishes the component as Instance, and Start sets the three ad
 * unit ids and requests each ad. The SDK event handlers push their work into callbackQueue, and
 * Update runs that work on the main thread, where the Invoke and CancelInvoke calls that schedule
 * retries are made. Each Request method destroys the previous view or ad before it builds and
 * loads a new one, so only one of each is held at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

using System;
using AOT;
/// <summary>
/// Its constructor ignores the Type it is given, so the attribute stores nothing and only marks a
/// method.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
public class GoogleMobileAdsMgr : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so if several instances exist, the last one to wake is the one kept.
    /// </summary>
    public static GoogleMobileAdsMgr Instance;

    [HideInInspector]
    public BannerView BoxView;

    [HideInInspector]
    public BannerView BannerView;

    private InterstitialAd interstitialAd;

    /// <summary>
    /// Holds work posted by the ad event handlers until Update drains it. A concurrent queue lets
    /// handlers enqueue from any thread while Update dequeues.
    /// </summary>
    private ConcurrentQueue<Action> callbackQueue = new ConcurrentQueue<Action>();
    

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        _boxAdId = "YOUR_BOX_AD_UNIT_ID";
        _bannerAdId = "YOUR_BANNER_AD_UNIT_ID";
        _interstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        RequestBoxAd();

        RequestBannerAd();


        RequestInterstitial();
    }

    private void Update()
    {
        Action action;
        // Loops until the queue is empty, so every action queued before the drain runs in this
        // frame, in enqueue order.
        while (callbackQueue.TryDequeue(out action))
        {
            action();
        }
    }

    public void OnClick()
    {
        // A loaded ad is shown, and its closed handler loads the next one. RequestInterstitial
        // destroys the current ad, so it runs only when none is loaded.
        if (interstitialAd.IsLoaded())
        {
            InterstitialAdsShow();
        }
        else
        {
            RequestInterstitial();
        }
    }

    public  void RequestBoxAd()
    {
        if (BoxView != null)
        {
            BoxView.Destroy();
        }

        // Example: a canvasScale of 1 on a 320 dpi screen gives a scale of 0.5, so the logged size
        // is 219 by 183. That size is only logged; the view below is built with the fixed medium
        // rectangle size.
        float scale = FrameManager.canvasScale/Screen.dpi*160;
        AdSize adSize = new AdSize((int)(439 * scale), (int)(366 * scale));
        Debug.Log("Screen:" + Screen.height + " " + Screen.width + " dpi:" + Screen.dpi + "AdSize:" + adSize.Width + adSize.Height);

        BoxView = new BannerView(_boxAdId, AdSize.MediumRectangle, AdPosition.Center);
        // Each view is hidden as soon as it is created, here and on a retry, so loading it shows
        // nothing until something calls Show.
        BoxView.Hide();

        BoxView.OnAdLoaded += HandleBoxAdLoad;
        BoxView.OnAdFailedToLoad += HandleBoxAdFailedToLoad;

        AdRequest request = new AdRequest.Builder().Build();
        BoxView.LoadAd(request);
        Debug.Log("BoxView: dpi:" + Screen.dpi + "AdSize width:" + BoxView.GetWidthInPixels() + "height:" + BoxView.GetHeightInPixels());
    }

    public  void RequestBannerAd()
    {
        if (BannerView != null)
        {
            BannerView.Destroy();
        }

        BannerView = new BannerView(_bannerAdId, AdSize.SmartBanner, AdPosition.Bottom);
        BannerView.Hide();

        BannerView.OnAdLoaded += HandleBannerAdLoad;
        BannerView.OnAdFailedToLoad += HandleBannerAdFailedToLoad;

        AdRequest request = new AdRequest.Builder().Build();
        BannerView.LoadAd(request);
    }

    /// <summary>
    /// Builds a fresh ad with all five handlers attached after destroying the old one. The timers
    /// set in the handlers call back into this method by name.
    /// </summary>
    public  void RequestInterstitial()
    {
        if (interstitialAd != null)
        {
            interstitialAd.Destroy();
        }

        interstitialAd = new InterstitialAd(_interstitialAdId);

        interstitialAd.OnAdLoaded += HandleInterstitialLoaded;
        interstitialAd.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitialAd.OnAdOpening += HandleInterstitialOpened;
        interstitialAd.OnAdClosed += HandleInterstitialClosed;
        interstitialAd.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
    }

    public  void InterstitialAdsShow()
    {
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>
        {

            Debug.Log("插页加载中");
        });
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Retries in 30 seconds, from the main thread. Invoke finds the method by name, so renaming
        // RequestInterstitial silently stops the retry.
        callbackQueue.Enqueue(() =>
        {
            Invoke("RequestInterstitial", 30f);
        });
        Debug.Log("插页加载失败");
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>
        {

            // An ad that opened was loaded, so any pending 30-second retry is dropped.
            CancelInvoke("RequestInterstitial");
        });
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        callbackQueue.Enqueue(() =>
        {
            // Loads the next ad 60 seconds after the shown one closes, replacing it.
            Invoke("RequestInterstitial", 60f);
        });
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {

    }
    public void HandleBoxAdLoad(object sender, EventArgs args)
    {

        Debug.Log("方块加载中");
    }

    public void HandleBoxAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        callbackQueue.Enqueue(() =>
        {
            // Retries 30 seconds later. The retry destroys this view and builds a new hidden one.
            Invoke("RequestBoxAd", 30f);

            Debug.Log("方块加载失败" + args.Message);
        });
    }

    public void HandleBannerAdLoad(object sender, EventArgs args)
    {

        Debug.Log("横幅加载中");
    }

    public void HandleBannerAdOpened(object sender, EventArgs args)
    {
        // Hides the view at once, outside the queue; only the cancelling of a pending reload waits
        // for Update.
        BannerView.Hide();
        callbackQueue.Enqueue(() =>
        {
            CancelInvoke("RequestBannerAd");
        });
    }

    public void HandleBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        callbackQueue.Enqueue(() =>
        {
            Invoke("RequestBannerAd", 30f);

            Debug.Log("横幅加载失败" + args.Message);
        });
    }

    /// <summary>
    /// These ad unit ids are null until Start assigns them. Each Request method passes its id to
    /// the SDK.
    /// </summary>
    string _boxAdId;
    string _bannerAdId;
    string _interstitialAdId;
}
