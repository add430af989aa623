using System;
using System.Threading.Tasks;

namespace TALVENOR.Services
{
    /// <summary>
    /// Base of the services whose calls return null instead of throwing: each call is timed and
    /// logged, and a failure goes to telemetry.
    /// </summary>
    public class NullOnErrorService : BaseService
    {
        protected async Task<T> CallAsync<T>(Func<Task<T>> call, string operation) where T : class
        {
            try
            {
                watchTimer.Start();
                return await call();
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
                return null;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(GetType().Name + " - " + operation);
            }
        }
    }
}
