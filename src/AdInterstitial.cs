using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ad of the scene object "goAdInterstitial". AdCallbackBase polls the static flags and
/// requests a new ad while RequestAgain is set and no request is pending.
/// </summary>
public class AdInterstitial : MonoBehaviour
{
    public static bool Register = false;
    public static bool Loaded = false;
    /// <summary>
    /// True at first, so StartInterstitial leads to the first request.
    /// </summary>
    public static bool RequestAgain = true;
    public static bool WaitForRequest = false;

    public string AdUnitId = "interstitial";

    private InterstitialAd _interstitial;

    /// <summary>
    /// Each request makes a new ad, so its handlers are registered again once it has loaded.
    /// </summary>
    public void RequestInterstitial()
    {
        RequestAgain = false;
        WaitForRequest = true;
        Loaded = false;
        Register = false;

        _interstitial = new InterstitialAd(AdUnitId);
        _interstitial.AdLoaded += AdCallback.AdILoaded;
        _interstitial.AdLoaded += OnAdLoaded;
        _interstitial.AdFailedToLoad += AdCallback.AdIFailedToLoad;
        _interstitial.AdFailedToLoad += OnAdFailedToLoad;
        _interstitial.AdClosed += OnAdClosed;
        _interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void OnAdLoaded(object sender, EventArgs args)
    {
        WaitForRequest = false;
        Loaded = true;
    }

    void OnAdFailedToLoad(object sender, EventArgs args)
    {
        WaitForRequest = false;
        RequestAgain = true;
    }

    /// <summary>
    /// An ad shows once; the next one is requested.
    /// </summary>
    void OnAdClosed(object sender, EventArgs args)
    {
        Loaded = false;
        RequestAgain = true;
    }

    public void ShowInterstitial()
    {
        if (_interstitial != null && _interstitial.IsLoaded())
        {
            _interstitial.Show();
        }
    }

    public void RegisterInterstitialOpened(EventHandler<EventArgs> handler)
    {
        _interstitial.AdOpened += handler;
    }

    public void RegisterInterstitialClosing(EventHandler<EventArgs> handler)
    {
        _interstitial.AdClosing += handler;
    }

    public void RegisterInterstitialClosed(EventHandler<EventArgs> handler)
    {
        _interstitial.AdClosed += handler;
    }

    public void RegisterInterstitialLeftApplication(EventHandler<EventArgs> handler)
    {
        _interstitial.AdLeftApplication += handler;
    }
}
