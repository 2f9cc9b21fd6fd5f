using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface ICustomNativeTemplateClient for communicating with Native SDK
    public interface ICustomNativeTemplateClient
    {
        // GetTemplateId() returns the loaded ad's templateId.
        string GetTemplateId();

        // GetImageByteArray() returns the image date for the resource key.
        byte[] GetImageByteArray(string key);

        // GetAvailableAssetNames() returns the keys for the available resources in
        // the Native ad.
        List<string> GetAvailableAssetNames();

        // Gets the text from the assets dictionary keyed by the string key.
        string GetText(string key);

        // PerformClick() simulates a click on the asset key.
        void PerformClick(string assetName);

        // RecordImpression() records an impression on the native ad.
        void RecordImpression();
    }
}
