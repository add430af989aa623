/*
 * Checks a user's trip-wire conditions against the remote service and reports whether they may
 * proceed, plus the action to take when they may not. CheckConformance fetches trip-wire info and
 * stores the returned session in App.UserSession, and every later step reads and changes that
 * shared session. Before general validation it calls ValidateTiuDateViaTippService, which may save
 * a TIU date and remove the two TIPP-due trip wires. Failures are tracked in telemetry and turned
 * into an Exception status or a null response rather than rethrown.
 */
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Features.TripWire.Service;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace TALVENOR.Features.TripWire
{
    public class TripWireService : BaseService, ITripWireService
    {
        private readonly ITripWireAPI _tripWireAPI;
        private readonly ITippService _tippService;

        public TripWireService()
        {
            // Refit builds the API client over an authenticated HttpClient bound to the configured
            // base URL. The TIPP service comes from the service locator, so it must be registered
            // before this constructor runs.
            _tripWireAPI = RestService.For<ITripWireAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
            _tippService = ServiceLocator.Instance.Resolve<ITippService>();
        }

        /// <summary>
        /// Method to check if user is valid
        /// Check the trip wire conditins and process accordingly
        /// Return an Action to be taken if trip wire is true
        /// </summary>
        /// <returns>
        /// First item of Tuple to specify the validity of trip wire.
        /// Second item of tuple is an action which need to be taken if trip wire is not valid.
        /// </returns>
        public async Task<Tuple<TripWireStatus, TripWireAction>> CheckConformance(string userName)
        {
            // This default of Valid with no action is returned when the response is null or no
            // trip wire fails.
            var tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Valid, null);
            try
            {
                // The finally block stops the timer and logs the timing on every path, including
                // the early return and each caught exception.
                watchTimer.Start();
                var tripweireRes = await _tripWireAPI.GetTripWireInfo(userName);
                if (tripweireRes != null)
                {
                    // This overwrites the shared session, which every following check and
                    // ValidateTiuDateViaTippService read.
                    App.UserSession = tripweireRes.UserSession;

                    if (App.UserSession.Role == TALVENOR.Framework.Authorization.Roles.Official)
                    {
                        var tripValidateResponse = TripWireValidationManager.ValidateAccount(TripWireType.IsAccountInactive);
                        // Official users skip all other trip wires and get InActive with the
                        // inactive-account action.
                        return new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.InActive, tripValidateResponse.Item2);
                    }

                    if (App.UserSession.TripWires != null && App.UserSession.TripWires.Any())
                    {
                        // This runs before ValidateAll so that a successful TIU save can remove
                        // the TIPP-due trip wires before they are checked. Its bool result is not
                        // inspected.
                        await ValidateTiuDateViaTippService();
                        var tripValidateResponse = TripWireValidationManager.ValidateAll(App.UserSession);
                        // Only a failed validation that also supplies an action changes the
                        // result; a failure with no action stays Valid.
                        if (!tripValidateResponse.Item1 && tripValidateResponse.Item2 != null)
                        {
                            tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.InValid, tripValidateResponse.Item2);
                        }
                    }
                }
            }
            catch (ValidationApiException ex)
            {
                PZTelemetryService.TrackException(ex);
                // Each catch records the exception and reports Exception with no action instead of
                // rethrowing.
                tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Exception, null);
            }
            catch (ApiException ex)
            {
                PZTelemetryService.TrackException(ex);
                tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Exception, null);
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
                tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Exception, null);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("CheckConformance");
            }
            return tripwireStatus;
        }

        /// <summary>
        /// API TO UPDATE THE TIU ACCEPT DATE
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ValidateTiuDateViaTippService()
        {
            try
            {
                // Only users flagged with either TIPP-due trip wire trigger the TIPP lookup; all
                // others return true at once.
                if (App.UserSession.TripWires.Contains(TripWireType.IsTippDueDuringGracePeriod) ||
                 App.UserSession.TripWires.Contains(TripWireType.IsTippDueAfterGracePeriod))
                {
                    var tippDetails = await _tippService.GetTippDataFromTiu();
                    if (tippDetails.Payload?.LastCompleted != null)
                    {
                        string strCompleted = tippDetails.Payload.LastCompleted;
                        // The check proceeds when LastCompleted has no "false", or when it has
                        // "false" but DateRegistered does not. For example, LastCompleted "false"
                        // with a date in DateRegistered parses DateRegistered.
                        if (!strCompleted.Contains("false")
                                || !tippDetails.Payload.DateRegistered.Contains("false") && strCompleted.Contains("false"))
                        {
                            // Parsed with the invariant culture so the result does not depend on
                            // the device locale.
                            var result = Convert.ToDateTime(!strCompleted.Contains("false") ? tippDetails.Payload.LastCompleted : tippDetails.Payload.DateRegistered, CultureInfo.InvariantCulture);

                            if (App.UserSession.TIUDate.HasValue)
                            {
                                // A save happens only when the parsed date differs from the
                                // session's TIU date moved back two years. With no TIU date,
                                // nothing is saved.
                                if (result != App.UserSession.TIUDate.Value.AddYears(-2))
                                {
                                    var actualResponse = await _tripWireAPI.SaveTiuAcceptedDate(App.UserSession.PlayerId, result.ToString(CultureInfo.InvariantCulture));

                                    // Trip wires are removed only when the save reports success;
                                    // otherwise they stay in the session for ValidateAll.
                                    if (actualResponse?.TiuSaveData != null && actualResponse.TiuSaveData.IsSuccessful)
                                    {
                                        App.UserSession.TripWires.Remove(TripWireType.IsTippDueDuringGracePeriod);
                                        App.UserSession.TripWires.Remove(TripWireType.IsTippDueAfterGracePeriod);
                                    }
                                }
                            }
                        }
                    }
                }
                // True means the check ran without throwing, whether or not a date was saved;
                // false comes only from a caught exception.
                return true;
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
                return false;
            }
        }

        /// <summary>
        /// Method to Accept Terms and Condition
        /// </summary>
        /// <returns>
        /// Returns a task of type TripTCResponse.
        /// </returns>
        public async Task<TripTCResponse> AcceptTermsAndCondition(string userName)
        {
            try
            {
                watchTimer.Start();
                return await _tripWireAPI.AcceptTermsAndConditions(userName);
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("AcceptTermsAndCondition");
            }
            // This is reached only after a caught exception, so callers get null on failure and
            // must check for it.
            return null;
        }
    }
}
