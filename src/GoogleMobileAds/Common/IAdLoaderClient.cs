#if UNITY_EDITOR || UNITY_ANDROID ||  UNITY_IOS
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the client interface of AdLoader. All the functions in this interface
    // defines asynchronous behavior. Hence the call to these functions will result
    // in a response that is notified through the AdLoaderClient interface.
    public interface IAdLoaderClient
    {
        // Occurs when when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Sends a request to Google Mobile Ads to load a native ad.
        void LoadAd(AdRequest request);
    }
}
#endif
