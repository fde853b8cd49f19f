#if UNITY_EDITOR || UNITY_ANDROID ||  UNITY_IOS
namespace GoogleMobileAds.Api
{
    // The type of native ad to create.
    public enum NativeAdType
    {
        // A custom format native ad.
        CustomTemplate
    }
}
#endif
