namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Interstitial client interface.
    /// </summary>
    public interface IInterstitialClient
    {
        // Occurs when the interstitial is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an interstitial fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the interstitial is opening
        // (e.g. when opens GMS activities, a browser, store, etc).
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the interstitial is closed
        // (i.e. user done with GMS activities, a browser, store, etc).
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the interstitial caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the interstitial.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Checks if an ad is loaded.
        bool IsLoaded();

        // Shows an ad.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
