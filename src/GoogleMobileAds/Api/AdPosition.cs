namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying the position of the ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Constant representing Top position.
        /// </summary>
        Top,

        /// <summary>
        /// Constant representing Bottom position.
        /// </summary>
        Bottom,

        /// <summary>
        /// Constant representing TopLeft position.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Constant representing TopRight position.
        /// </summary>
        TopRight,

        /// <summary>
        /// Constant representing BottomLeft position.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Constant representing BottomRight position.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Constant representing Center position.
        /// </summary>
        Center
    }
}
