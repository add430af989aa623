using System;

namespace TALVENOR.Framework.Logs
{
    /// <summary>
    /// Tracker interface to have common methods for logging. 
    /// </summary>
    public interface ITracker
    {
        /// <summary>
        /// Each event carries one name plus a single parameter name and value pair.
        /// </summary>
        void TrackEvent(string eventId, string paramName, string value);
        void TrackException(Exception exception);
    }
}
