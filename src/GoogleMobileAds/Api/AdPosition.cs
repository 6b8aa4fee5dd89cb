namespace GoogleMobileAds.Api
{
    using System;

    using GoogleMobileAds.Common;

    /// <summary>
    /// Enum for specifying position of a banner ad view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Shows the banner ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Shows the banner ad at the bottom of the screen.
        /// </summary>
        Bottom,
        
        /// <summary>
        /// Shows the banner ad at the top left of the screen.
        /// </summary>
        TopLeft,
        
        /// <summary>
        /// Shows the banner ad at the top right of the screen.
        /// </summary>
        TopRight,
        
        /// <summary>
        /// Shows the banner ad at the bottom left of the screen.
        /// </summary>
        BottomLeft,
        
        /// <summary>
        /// Shows the banner ad at the bottom right of the screen.
        /// </summary>
        BottomRight,
        
        /// <summary>
        /// Shows the banner ad at the center of the screen.
        /// </summary>
        Center,
    };
}
