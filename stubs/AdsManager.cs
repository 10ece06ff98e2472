// Stand-in for the ad service, which is not part of this code and is not rebuilt here. It shows
// no ad: it keeps whether the banner is up and writes one line for each interstitial.
using System;

public class AdsManager
{
	static AdsManager sharedObject;
	public bool bannerShown;

	public static AdsManager SharedObject()
	{
		if (sharedObject == null)
			sharedObject = new AdsManager();
		return sharedObject;
	}

	public void ShowBanner()
	{
		bannerShown = true;
	}

	public void HideBanner()
	{
		bannerShown = false;
	}

	public void ShowInterstitialAd()
	{
		Console.WriteLine("interstitial ad");
	}
}
