namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions for banner views including (Top & Bottom Positions).
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banners can only be placed at the top or the bottom.
        /// </summary>
        Top,
        Bottom
    }
}
