#if UNITY_EDITOR || UNITY_ANDROID ||  UNITY_IOS
namespace GoogleMobileAds.Api
{
    // Specifies the banner ad’s possible positions within a screen’s safe area.
    //
    // Note: A safe area can vary between devices depending on factors like rounded
    // screen corners, cutouts, obstructed-by-system views, or any unsafe/restricted
    // areas a mobile operating system might impose.
    public enum AdPosition
    {
        Top = 0, // Top of the screen, centered horizontally.
        Bottom, // Bottom of the screen, centered horizontally.
        TopLeft, // Top-left corner of the screen
        TopRight, // Top-right corner of the screen
        BottomLeft, // The bottom-left corner of the screen
        BottomRight, // The bottom-right corner of the screen
        Center // Centered both vertically and horizontally
    }
}
#endif
