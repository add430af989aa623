/*
 * Sends crash reports and analytics events through App Center, screen names through a platform
 * analytics service, and audit records through an audit service. The constructor takes the
 * environment config directly but gets the analytics service from the Xamarin.Forms
 * DependencyService and the audit service from ServiceLocator, so both must be registered before
 * this class is created. Start registers App Center with per-platform app secrets read from the
 * config and enables its Analytics and Crashes modules.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Config;
using TALVENOR.Utils;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR.Framework.Logs
{
    public class TelemetryService : ITelemetryService, ITracker
    {
        private readonly IEnvironmentConfig _envConfig;
        private readonly IAnalyticsService analyticsService;
        private readonly IAuditService AuditService;
        public TelemetryService(IEnvironmentConfig envConfig)
        {
            _envConfig = envConfig;
            analyticsService = DependencyService.Get<IAnalyticsService>();
            AuditService = ServiceLocator.Instance.Resolve<IAuditService>();
        }

        public void TrackException(Exception exception)
        {
            // Attaches the exception's stack trace as a text file named ErrorLog.txt and sends no
            // custom properties.
            Crashes.TrackError(exception, null, ErrorAttachmentLog.AttachmentWithText(exception.StackTrace, "ErrorLog.txt"));
        }

        public void TrackException(Exception ex, IDictionary<string, string> parameters)
        {
            // This overload reports on a thread-pool task that is not awaited, so the caller
            // returns before the report is queued.
            Task.Run(() => 
            {
                Crashes.TrackError(ex, parameters);
            });
        }

        public void Start()
        {
            AppCenter.Start($"ios={_envConfig.AppCenterAnalyticsIos};android={_envConfig.AppCenterAnalyticsAndroid};",
                  typeof(Analytics), typeof(Crashes));
        }

        public void TrackEvent(string name, Dictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(name, properties);
        }

        /// <summary>
        /// ITracker's form: one event with a single named parameter.
        /// </summary>
        public void TrackEvent(string eventId, string paramName, string value)
        {
            // Wraps the single pair in a new dictionary and forwards it to the dictionary
            // overload.
            TrackEvent(eventId, new Dictionary<string, string> { { paramName, value } });
        }

        public void SetName(string screenName, string className)
        {
            analyticsService.SetName(screenName, className);
        }

        public async Task SendAuditInfo(string pageVisited, ActionType actionType, LogType logType,int PageLoadTime)
        {
            // Any exception, from the time-zone lookup or from the send, is swallowed, so callers
            // never see an audit failure and the record is simply not sent.
            try
            {
                // The timestamp is the device's current time converted to the America/New_York
                // zone; FindSystemTimeZoneById throws if the device does not know that ID.
                var model = new Audit()
                {
                    AuditDateTime = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById("America/New_York")),
                    PageVisited = pageVisited,
                    ActionPerformed = actionType,
                    PageLoadTime = PageLoadTime,
                    LogType = logType,
                    Device = DeviceInfo.Model,
                    DeviceOS = DeviceInfo.Platform.ToString(),
                    AppVersion = AppInfo.VersionString
                };
                await AuditService.SendAuditInfo(model);
            }
            catch (Exception)
            {
            }
        }
    }
}
