using TALVENOR.Features.Audit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace TALVENOR.Framework.Logs
{
    public interface ITelemetryService
    {
        void TrackEvent(string name, Dictionary<string, string> properties = null);

        void TrackException(Exception exception);

        /// <summary>
        /// This overload attaches key/value context to the exception.
        /// </summary>
        void TrackException(Exception ex, IDictionary<string, string> parameters);

        void Start();

        void SetName(string screenName, string className);

        /// <summary>
        /// Log type defaults to Message, and page load time to 0 when the caller does not measure
        /// it.
        /// </summary>
        Task SendAuditInfo(string pageVisited, ActionType actionType
                                    , LogType logType = LogType.Message, int PageLoadTime = 0);
    }
}
