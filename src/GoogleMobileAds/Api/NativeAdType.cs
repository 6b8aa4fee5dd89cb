namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum for specifying native ad template type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template type.
        /// </summary>
        CustomTemplate,
    }
}
