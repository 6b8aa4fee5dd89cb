namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Mobile ads client interface.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the SDK with an AdMob App ID.
        void Initialize(string appId);
    }
}
