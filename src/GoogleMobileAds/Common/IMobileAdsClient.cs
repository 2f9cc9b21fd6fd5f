namespace GoogleMobileAds.Common
{
    using UnityEngine;

    // Interface IMobileAdsClient for communicating with Google Mobile Ads SDK.
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
