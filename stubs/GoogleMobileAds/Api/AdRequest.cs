// Stand-in for the ads plug-in's types that src/GoogleMobileAds/Common names (not rebuilt):
// nothing calls a member of them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
