// Stand-in for the Google Mobile Ads plug-in and the ad network behind it. No network is reached:
// a load gives a blank ad at once, and showing an interstitial opens and closes it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (AdLoaded != null)
                AdLoaded(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        bool _loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
            if (AdLoaded != null)
                AdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        /// <summary>
        /// An ad is shown once: it opens, and as nobody is there to look, closes.
        /// </summary>
        public void Show()
        {
            if (!_loaded)
                return;
            _loaded = false;
            if (AdOpened != null)
                AdOpened(this, EventArgs.Empty);
            if (AdClosing != null)
                AdClosing(this, EventArgs.Empty);
            if (AdClosed != null)
                AdClosed(this, EventArgs.Empty);
        }
    }
}
