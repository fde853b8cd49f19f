#if UNITY_EDITOR || UNITY_ANDROID ||  UNITY_IOS
namespace GoogleMobileAds.Api
{
    // Specifies basic biological genders.
    public enum Gender
    {
        Unknown = 0, // Gender is unknown.
        Male, // Male gender.
        Female // Female gender.
    }
}
#endif
