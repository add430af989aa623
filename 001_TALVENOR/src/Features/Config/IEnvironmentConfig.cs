namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Values that differ between environments (ReleaseConfig, QAConfig); App copies them into
    /// App.CurrentSettings at start.
    /// </summary>
    public interface IEnvironmentConfig
    {
        string APIVersion { get; }
        string TALVENORWebSiteUrl { get; }
        string BaseTALVENORServiceUrl { get; }
        string TiuServiceUrl { get; }
        string TripWireTiuPublicKey { get; }
        string BaseImageUrl { get; }
        string BaseVideoUrl { get; }
        string AppCenterAnalyticsIos { get; }
        string AppCenterAnalyticsAndroid { get; }
        double PRApprovalPeriod { get; }
        bool IsTest { get; }
    }
}
