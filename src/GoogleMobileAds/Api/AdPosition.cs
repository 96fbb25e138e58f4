namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The AdPosition provides common values to be used for the <code>BannerView</code>
    /// position.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        /// <summary>
        /// Center is last, with value 6; adding members at the end keeps existing numbers.
        /// </summary>
        Center
    }
}
