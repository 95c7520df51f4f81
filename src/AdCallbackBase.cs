using UnityEngine;
using System;

public abstract class AdCallbackBase : MonoBehaviour {

    /// <summary>
    /// While either flag is false, Update skips polling for that ad type.
    /// </summary>
    protected bool _bStartBanner = false;
    protected bool _bStartInterstitial = false;

    /// <summary>
    /// A subclass must set these names before Start* is called; while a name is empty,
    /// RegisterBanner or RegisterInterstitial skips registration.
    /// </summary>
    protected string _strBanner = string.Empty;
    protected string _strInterstitial = string.Empty;

    protected abstract void VIAdOpened(object sender, EventArgs args);
    protected abstract void VIAdClosing(object sender, EventArgs args);
    protected abstract void VIAdClosed(object sender, EventArgs args);
    protected abstract void VIAdLeftApplications(object sender, EventArgs args);

    protected abstract void VBAdOpened(object sender, EventArgs args);
    protected abstract void VBAdClosing(object sender, EventArgs args);
    protected abstract void VBAdClosed(object sender, EventArgs args);
    protected abstract void VBAdLeftApplications(object sender, EventArgs args);

    /// <summary>
    /// The flag makes Update start polling AdBanner.Loaded, and the first request goes out right
    /// away.
    /// </summary>
    public void  StartBanner()
    {
        _bStartBanner = true;
        RequestBanner();
    }
    /// <summary>
    /// No request is made here; Update issues it once AdInterstitial.RequestAgain is true and
    /// WaitForRequest is false.
    /// </summary>
    public void  StartInterstitial()
    {
        _bStartInterstitial = true;
    }

    void RequestInterstitial()
    {
        AdInterstitial ai = GameObject.Find(_strInterstitial).GetComponent<AdInterstitial>();
        ai.RequestInterstitial();
    }

    void RequestBanner()
    {
        AdBanner ab = GameObject.Find(_strBanner).GetComponent<AdBanner>();
        ab.RequestBanner();
    }

	public void RegisterInterstitial()
	{
        // Register is static, so after any instance registers, every later call returns here,
        // including calls from other instances.
        if (AdInterstitial.Register) return;
        if (_strInterstitial != string.Empty)
		{
            AdInterstitial ai = GameObject.Find(_strInterstitial).GetComponent<AdInterstitial>();
            Debug.Log("AdCallbackBase Interstitial register");

            ai.RegisterInterstitialOpened(InterstitialAdOpened);
            ai.RegisterInterstitialClosing(InterstitialAdClosing);
            ai.RegisterInterstitialClosed(InterstitialAdClosed);
            ai.RegisterInterstitialLeftApplication(InterstitialAdLeftApplication);

            // Set only after all four handlers are attached, so the per-frame calls from Update
            // return early from then on.
            AdInterstitial.Register = true;
		}
		
	}

	public void RegisterBanner()
	{
        if (AdBanner.Register) return;
        if (_strBanner != string.Empty)
		{
            AdBanner ab = GameObject.Find(_strBanner).GetComponent<AdBanner>();
            Debug.Log("AdCallbackBase Banner register");

            ab.RegisterBannerOpened(BannerAdOpened);
            ab.RegisterBannerClosing(BannerAdClosing);
            ab.RegisterBannerClosed(BannerAdClosed);
            ab.RegisterBannerLeftApplication(BannerAdLeftApplication);
            AdBanner.Register = true;
		}
		
	}

	// Update is called once per frame
	void Update () {
        // Update calls RegisterBanner on every frame while the banner is loaded, and the static
        // Register check keeps this to a single registration.
        if (_bStartBanner)
        {
            if (AdBanner.Loaded)
            {
                RegisterBanner();
            }
        }
        if (_bStartInterstitial)
        {
            // This can request again on any frame where AdInterstitial reports RequestAgain and is
            // not waiting on an earlier request.
            if (AdInterstitial.RequestAgain && !AdInterstitial.WaitForRequest)
            {
                RequestInterstitial();
            }
            if (AdInterstitial.Loaded)
            {
                RegisterInterstitial();
            }
        }
    }

    //AdInterstitial
    public void InterstitialAdOpened(object sender, EventArgs args)
    {
        VIAdOpened(sender, args);
    }
    public void InterstitialAdClosing(object sender, EventArgs args)
    {
        VIAdClosing(sender, args);
    }
    public void InterstitialAdClosed(object sender, EventArgs args)
    {
        VIAdClosed(sender, args);
    }
    public void InterstitialAdLeftApplication(object sender, EventArgs args)
    {
         VIAdLeftApplications(sender, args);
    }

	//AdBanner
	public void BannerAdOpened(object sender, EventArgs args)
	{
		VBAdOpened(sender, args);
	}
	public void BannerAdClosing(object sender, EventArgs args)
	{
		VBAdClosing(sender, args);
	}
	public void BannerAdClosed(object sender, EventArgs args)
	{
		VBAdClosed(sender, args);
	}
	public void BannerAdLeftApplication(object sender, EventArgs args)
	{
		VBAdLeftApplications(sender, args);
	}

}
