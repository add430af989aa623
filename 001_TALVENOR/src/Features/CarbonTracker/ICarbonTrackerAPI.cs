using Refit;
using System.Threading.Tasks;


namespace TALVENOR.Features.CarbonTracker
{
    /// <summary>
    /// An interface defining the endpoints for the carbon tracker token
    /// </summary>
    public interface ICarbonTrackerAPI
    {
        /// <summary>
        /// Refit sends the player id as the id query parameter, e.g.
        /// /api/gateway/jwtpz/generate?id={playerId}.
        /// </summary>
        [Get("/api/gateway/jwtpz/generate")]
        Task<JWTTokenResponse> GetJWTToken([AliasAs("id")]string playerId);
    }
}
