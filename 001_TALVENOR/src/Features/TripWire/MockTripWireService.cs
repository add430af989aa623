using TALVENOR.Features.TripWire.Model;
using TALVENOR.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TALVENOR.Features.TripWire
{
    public class MockTripWireService : MockService, ITripWireService
    {
        private const string MockTripWireFileName = "TALVENOR.Features.TripWire.Mock.MockTripWireData.json";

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
            // The resource name must match the embedded file's namespace path exactly, or the read
            // yields nothing and every check passes as Valid.
            var tripweireRes = await ReadFile<TripWireResponse>(MockTripWireFileName);
            Tuple<TripWireStatus, TripWireAction> tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Valid, null);
            if (tripweireRes != null)
            {
                // The session is replaced wholesale by the sample data, so any earlier session
                // state is lost.
                App.UserSession = tripweireRes.UserSession;
                // Unlike the live service, an Official role is reported as InValid here, not
                // InActive.
                if (App.UserSession.Role == TALVENOR.Framework.Authorization.Roles.Official)
                {
                    var tripValidateResponse = TripWireValidationManager.ValidateAccount(TripWireType.IsAccountInactive);
                    tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.InValid, tripValidateResponse.Item2);
                }
                else if (App.UserSession.TripWires != null && App.UserSession.TripWires.Any())
                {
                    var tripValidateResponse = TripWireValidationManager.ValidateAll(App.UserSession);
                    if (!tripValidateResponse.Item1 && tripValidateResponse.Item2 != null)
                    {
                        tripwireStatus = new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.InValid, tripValidateResponse.Item2);
                    }
                }
            }
            return tripwireStatus;
        }

        /// <summary>
        /// Method to Accept Terms and Condition
        /// </summary>
        /// <returns>
        /// Returns a task of type TripTCResponse.
        /// </returns>
        public Task<TripTCResponse> AcceptTermsAndCondition(string userName)
        {
            // Always succeeds with no errors, so the accept-terms screen can be exercised offline.
            return Task.Run(() =>
            {
                return new TripTCResponse { TCContent = new TripTCContent { IsSuccess = true, Errors = null } };
            });
        }

        /// <summary>
        /// API TO UPDATE THE TIU ACCEPT DATE
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ValidateTiuDateViaTippService()
        {
            // Always true; the sample training data is never refreshed.
            return true;
        }
    }
}
