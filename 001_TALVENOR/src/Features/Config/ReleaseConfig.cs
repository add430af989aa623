/*
 * Provides live-environment values through IEnvironmentConfig. One www host serves the site,
 * images, videos and auth, while the service and integrity APIs use separate hosts. IsTest is
 * false.
 */
namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Live environment values. It is the only config here that exposes BaseTALVENORAuthUrl.
    /// </summary>
    public class ReleaseConfig: BaseEnvironmentConfig, IEnvironmentConfig
    {
        public string TALVENORWebSiteUrl => "https://www.portal.example";
        public string BaseTALVENORServiceUrl => "https://api.portal.example";
        public string BaseImageUrl => "https://www.portal.example";
        public string BaseVideoUrl => "https://www.portal.example";
        public string BaseTALVENORAuthUrl => "https://www.portal.example";
        public string TiuServiceUrl => "https://api.integrity.example";

        public string AppCenterAnalyticsIos => "<APP_CENTER_IOS_SECRET>";
        public string AppCenterAnalyticsAndroid => "<APP_CENTER_ANDROID_SECRET>";

        public string TripWireTiuPublicKey => "<TIU_PUBLIC_KEY>";
        /// <summary>
        /// At 7200 against QA's 5, the release period is 1440 times as long, in whatever unit the
        /// consumer applies.
        /// </summary>
        public double PRApprovalPeriod => 7200; // 5 Days * 24H * 60m
        public bool IsTest => false;
    }
}
