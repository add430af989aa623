using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

[assembly: Dependency(typeof(TALVENOR.Framework.Logs.AnalyticsService))]

namespace TALVENOR.Framework.Logs
{
    /// <summary>
    /// The app's IAnalyticsService: screen views go to App Center Analytics as events, exceptions
    /// to App Center Crashes.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        private const string ScreenViewEvent = "ScreenView";

        public void SetName(string screenName, string className)
        {
            Analytics.TrackEvent(ScreenViewEvent, new Dictionary<string, string>
            {
                { "ScreenName", screenName },
                { "ClassName", className }
            });
        }

        public void TrackException(Exception exception)
        {
            Crashes.TrackError(exception);
        }
    }
}
