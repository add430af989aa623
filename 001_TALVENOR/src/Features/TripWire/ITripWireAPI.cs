/*
 * Declares the Refit client behind the trip-wire checks: looking up a user's trip-wire info,
 * accepting terms and conditions, posting a multipart status request, and saving a completion
 * date. The gateway calls declare a Bearer Authorization header.
 */
using System.Threading.Tasks;
using Refit;
using System.Text.Json;
using Xamarin.Essentials;
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Framework.Logs;
using System.Net.Http;

namespace TALVENOR.Features.TripWire
{
    public interface ITripWireAPI
    {
        [Get("/api/gateway/login/tripwire")]
        [Headers("Authorization: Bearer")]
        Task<TripWireResponse> GetTripWireInfo([AliasAs("username")] string userName);

        [Get("/api/gateway/login/accepttermsandconditions")]
        [Headers("Authorization: Bearer")]
        Task<TripTCResponse> AcceptTermsAndConditions([AliasAs("username")] string userName);

        /// <summary>
        /// Refit builds the multipart body with this fixed boundary string; this post goes to
        /// /status rather than a gateway route and declares only a JSON Accept header.
        /// </summary>
        [Multipart("----MyGreatBoundary")]
        [Post("/status")]
        [Headers("Accept: application/json")]
        Task<TippTrainingDetails> TiuService(MultipartFormDataContent tippStatusRequest);

        /// <summary>
        /// The date is passed as a string in the query, so the caller decides its format.
        /// </summary>
        [Get("/api/gateway/login/savetiucompleteddate")]
        [Headers("Authorization: Bearer")]
        Task<TripTiuSaveResponse> SaveTiuAcceptedDate([AliasAs("playerId")] string playerId,
                                                      [AliasAs("dateTime")] string dateTime);

    }
}
