using System;
using TALVENOR.Features.PingOneMFA.Models;

namespace TALVENOR.Features.Config
{
    /// <summary>
    /// The settings in force while the app runs (App.CurrentSettings), filled at start from the
    /// environment config and the global settings service.
    /// </summary>
    public class AppSettings
    {
        public string APIVersion { get; set; }
        public string TALVENORWebSiteUrl { get; set; }
        public string BaseTALVENORServiceUrl { get; set; }
        public string TiuServiceUrl { get; set; }
        public string TripWireTiuPublicKey { get; set; }
        public string BaseImageUrl { get; set; }
        public string BaseVideoUrl { get; set; }
        public string AppCenterAnalyticsIos { get; set; }
        public string AppCenterAnalyticsAndroid { get; set; }
        public string CarbonTrackerUrl { get; set; }

        /// <summary>
        /// Minutes after a protected ranking request before it counts as approved.
        /// </summary>
        public double PRApprovalPeriod { get; set; }
        public int CurrentEventYear { get; set; }
        public bool IsTest { get; set; }

        public DateTime QUATEZOCupStartDate { get; set; }
        public DateTime QUATEZOCupDeadlineDate { get; set; }

        /// <summary>
        /// MFA texts from the PingOne service, set once they are fetched.
        /// </summary>
        public static PingOneAppContent PingOneAppContent { get; set; }

        public static string AuthenicatorAppStoreUrliOS { get; set; } = "itms-apps://itunes.apple.com/app/id0000000001";
        public static string AuthenicatorAppStoreUrlAndroid { get; set; } = "market://details?id=com.example.authenticator";
    }
}
