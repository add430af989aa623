/*
 * Contract for fetching a carbon tracker JWT for a player id.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.CarbonTracker
{
    public interface ICarbonTrackerService
    {
        Task<string> GetJWTToken(string playerId);
    }
}
