namespace TALVENOR.Models
{
    public enum ArticleType
    {
        /// <summary>
        /// Values are explicit and not in declaration order, so News is 1 and Video is 0.
        /// </summary>
        News = 1,//Means ArticleFeed
        Video = 0
    }
    /// <summary>
    /// Ad banner sizes. SmartBannerPortrait defaults to the same size as Standardbanner.
    /// </summary>
    public enum Sizes
    {
        /// <summary>
        /// Defaults to width: 320 & height: 50
        /// </summary>
        Standardbanner,
        /// <summary>
        /// Defaults to width: 320 & height: 100
        /// </summary>
        LargeBanner,
        /// <summary>
        /// Defaults to width: 300 & height: 250
        /// </summary>
        MediumRectangle,
        /// <summary>
        /// Defaults to width: 320 & height: 50
        /// </summary>
        SmartBannerPortrait
    }
}
