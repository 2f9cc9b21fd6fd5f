namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Interface IAdLoaderClient for communicating with Google Mobile Ads SDK.
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(AdRequest request);
    }
}
