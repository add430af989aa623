/*
 * Supplies the QA environment's fixed endpoints, analytics keys and flags through
 * IEnvironmentConfig. The site, image and video URLs share one host, while the service and
 * integrity URLs use their own. IsTest is true and PRApprovalPeriod is 5.
 */
namespace TALVENOR.Features.Config
{
    public class QAConfig: BaseEnvironmentConfig, IEnvironmentConfig
    {
        public string TALVENORWebSiteUrl => "https://wwwx.portal.example";
        public string BaseTALVENORServiceUrl => "https://api.portal.example";

        public string BaseImageUrl => "https://wwwx.portal.example";
        public string BaseVideoUrl => "https://wwwx.portal.example";
        public string TiuServiceUrl => "https://api.integrity.example";

        public string AppCenterAnalyticsIos => "<APP_CENTER_IOS_SECRET>";
        public string AppCenterAnalyticsAndroid => "<APP_CENTER_ANDROID_SECRET>";

        public string TripWireTiuPublicKey => "<TIU_PUBLIC_KEY>";
        public double PRApprovalPeriod => 5;
        public bool IsTest => true;
    }
}
