// Stand-in for the ad service (not rebuilt): each call prints what it would do and shows nothing.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void hideBanner() { MonoBehaviour.print("Ads: hide banner"); }
	public void showBanner() { MonoBehaviour.print("Ads: show banner"); }
	public void ShowInterstitail() { MonoBehaviour.print("Ads: show interstitial"); }
}
