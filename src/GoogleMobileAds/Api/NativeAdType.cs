namespace GoogleMobileAds.Api
{
    /// <summary>
    /// List of supported native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A CustomTemplateAd
        /// </summary>
        CustomTemplate
    }
}
