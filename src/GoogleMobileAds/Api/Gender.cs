namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents gender keyword targeting values used in ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    };
}
