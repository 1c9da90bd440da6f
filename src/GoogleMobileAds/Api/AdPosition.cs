namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning of an ad within the app layout.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Constant representing the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Constant representing the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Constant representing the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Constant representing the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Constant representing the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Constant representing the bottom right of the screen.
        /// </summary>
        BottomRight = 5,
    }
}
