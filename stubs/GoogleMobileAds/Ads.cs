// Stands in for the Google Mobile Ads plugin's missing types and for its ad service: no network,
// no ads; a view or interstitial keeps whether it is loaded and showing. Not the plugin's code.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class BannerView {
		public bool isLoaded;
		public bool isShowing = true;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
			isLoaded = true;
		}

		public void Show () {
			isShowing = true;
		}

		public void Hide () {
			isShowing = false;
		}
	}

	public class InterstitialAd {
		public bool isLoaded;
		public bool isShowing;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			isLoaded = true;
		}

		public bool IsLoaded () {
			return isLoaded;
		}

		public void Show () {
			isShowing = isLoaded;
		}
	}
}
