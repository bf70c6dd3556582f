namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying the native ad type type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so its underlying value is 0.
        /// </summary>
        CustomTemplate
    }
}
