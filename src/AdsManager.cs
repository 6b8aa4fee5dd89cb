/*
 * Loads a bottom banner, kept hidden, and an interstitial in Start from the inspector's ad unit
 * ids. The Show methods need Start to have run first, as both ads are null before then.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {
	public string bannerId;
	public string interstitialId;

	public BannerView banner;
	public InterstitialAd interstitial;

	void Start () {
		// The banner is loaded now and stays hidden until ShowBanner.
		banner = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest.Builder ().Build ());
		banner.Hide ();

		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowBanner(){
		banner.Show ();
	}

	public void ShowInterstitial(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
