namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying the end user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Constant representing an unspecified gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Constant representing that the user is male.
        /// </summary>
        Male,

        /// <summary>
        /// Constant representing that the user is female.
        /// </summary>
        Female
    }
}
