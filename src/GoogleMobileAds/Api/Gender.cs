namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gender male.
        /// </summary>
        Male,

        /// <summary>
        /// Gender female.
        /// </summary>
        Female
    }
}
