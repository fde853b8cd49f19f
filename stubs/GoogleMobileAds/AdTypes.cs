// Stand-in for the ad SDK's types that src/GoogleMobileAds/Common's interfaces name; not the SDK.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
