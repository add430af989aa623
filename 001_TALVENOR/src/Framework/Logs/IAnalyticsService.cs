/*
 * Analytics hook for naming the current screen and reporting exceptions.
 */
using System;

namespace TALVENOR.Framework.Logs
{
    public interface IAnalyticsService
    {
        void SetName(string screenName, string className);

        void TrackException(Exception exception);
    }
}
