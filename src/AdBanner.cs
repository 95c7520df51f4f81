/*
 * Requests a banner at the bottom of the screen and sets the static Loaded flag when it arrives;
 * AdCallback's AdBLoaded and AdBFailedToLoad hear of it too. RequestBanner clears both flags and
 * makes a new view each time, and must run before any Register method, as those attach handlers to
 * the current view only.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Banner ad of the scene object "goAdvertise". AdCallbackBase polls the static flags.
/// </summary>
public class AdBanner : MonoBehaviour
{
    public static bool Register = false;
    public static bool Loaded = false;

    public string AdUnitId = "banner";

    private BannerView _bannerView;

    public void RequestBanner()
    {
        Loaded = false;
        Register = false;

        _bannerView = new BannerView(AdUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // AdCallback's handler is added before OnAdLoaded, so it runs first, before Loaded is set.
        _bannerView.AdLoaded += AdCallback.AdBLoaded;
        _bannerView.AdLoaded += OnAdLoaded;
        _bannerView.AdFailedToLoad += AdCallback.AdBFailedToLoad;
        _bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    void OnAdLoaded(object sender, EventArgs args)
    {
        Loaded = true;
    }

    public void RegisterBannerOpened(EventHandler<EventArgs> handler)
    {
        _bannerView.AdOpened += handler;
    }

    public void RegisterBannerClosing(EventHandler<EventArgs> handler)
    {
        _bannerView.AdClosing += handler;
    }

    public void RegisterBannerClosed(EventHandler<EventArgs> handler)
    {
        _bannerView.AdClosed += handler;
    }

    public void RegisterBannerLeftApplication(EventHandler<EventArgs> handler)
    {
        _bannerView.AdLeftApplication += handler;
    }
}
