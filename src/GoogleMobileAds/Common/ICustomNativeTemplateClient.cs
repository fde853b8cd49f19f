#if UNITY_EDITOR || UNITY_ANDROID ||  UNITY_IOS
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines the interface of a client that implements the Native Custom
    // Template format.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template Id that defines the format of the Custom Native Template Ad.
        string GetTemplateId();

        // Returns the byte array of the image asset for the key from the Native Custom Template Ad.
        byte[] GetImageByteArray(string key);

        // Returns the list of strings representing the available asset names from the Native
        // Custom Template Ad.
        List<string> GetAvailableAssetNames();

        // Returns the text asset for the key from the Native Custom Template Ad.
        string GetText(string key);

        // Performs a click action on the corresponding asset. The key should match with a
        // clickable asset's key and should not be the key of a text or an image asset.
        void PerformClick(string assetName);

        // Callback for the ad impression.
        void RecordImpression();
    }
}
#endif
