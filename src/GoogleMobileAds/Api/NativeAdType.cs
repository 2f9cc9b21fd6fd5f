/*
 * Lists the native ad formats, which here are only custom templates.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
