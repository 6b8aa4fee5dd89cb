namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Banner client interface.
    /// </summary>
    public interface IBannerClient
    {
        // Occurs when the banner ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when banner ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the banner ad is opening (e.g. when opens GMS activities or a browser).
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the banner ad is closed (i.e. user done with GMS activities or a browser).
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the banner ad caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView with the standard ad sizes.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a BannerView with arbitrary size, placed at arbitrary location.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad view.
        void ShowBannerView();

        // Hides the banner ad view.
        void HideBannerView();

        // Destroys the banner ad view.
        void DestroyBannerView();
    }
}
