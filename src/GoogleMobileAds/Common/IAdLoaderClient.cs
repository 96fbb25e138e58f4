using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common

{
    /// <summary>
    /// Results arrive only through the two events; LoadAd returns nothing.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Occurs on failure to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the native custom template ad has been loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads a new native custom template ad.
        void LoadAd(AdRequest request);
    }
}
