/*
 * Gives services a shared stopwatch and a telemetry service resolved from the service locator. It
 * logs an operation's elapsed milliseconds as an APIPerformance event. Callers start and stop
 * watchTimer themselves around the operation.
 */
using System.Collections.Generic;
using System.Diagnostics;
using TALVENOR.Framework.Logs;
using TALVENOR.Utils;

namespace TALVENOR.Services
{
    public class BaseService
    {
        protected Stopwatch watchTimer;

        protected readonly ITelemetryService PZTelemetryService;
        private const string APIPerformanceKey = "APIPerformance";

        public BaseService()
        {
            watchTimer = new Stopwatch();
            PZTelemetryService = ServiceLocator.Instance.Resolve<ITelemetryService>();
        }

        protected void LogAPIPerformance(string Operation)
        {
            var myEventData = new Dictionary<string, string>();
            // The reading is taken when this is called. A timer that was never started reports 0,
            // and one that is not reset keeps adding time across operations.
            myEventData.Add(Operation, $"Elasped time during {Operation} is {watchTimer.ElapsedMilliseconds}");

            PZTelemetryService.TrackEvent(APIPerformanceKey, myEventData);
        }
    }
}
