#if (UNITY_IOS || UNITY_ANDROID)
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates genders that can be specified for a <see cref="AdRequest" />.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Constant representing an unknown gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Constant representing a male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Constant representing a female gender.
        /// </summary>
        Female = 2,
    }
}
#endif
