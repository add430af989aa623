/*
 * Declares a Refit HTTP client for tournament calendar data. Each method sends a GET to the same
 * server script, which picks the operation from the methodCall query value. Refit builds the
 * implementation and deserializes each response body into the method's return type.
 */
using System.Net.Http;
using TALVENOR.Features.Tournament.Models;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Tournament
{
    public interface ITournamentCalendarAPI
    {
        /// <summary>
        /// Refit fills {eventYear} and {eventLevel} from the parameters with the same names, so
        /// renaming a parameter breaks the placeholder match.
        /// </summary>
        [Get("/NewAppMethods.cfm?methodCall=searchTournaments&year={eventYear}&eventLevel={eventLevel}")]
        Task<TournamentCalendarResponse> SearchTournaments(int eventYear, string eventLevel);

        [Get("/NewAppMethods.cfm?methodCall=getTournamentCutOffs&year={eventYear}&eventLevel={eventLevel}")]
        Task<TournamentCutOffResponse> GetTournamentCutOffs(int eventYear, string eventLevel);

        /// <summary>
        /// Hotels, visas and transportation take no parameters and share the TourInfo response
        /// type.
        /// </summary>
        [Get("/NewAppMethods.cfm?methodCall=getHotels")]
        Task<TourInfo> GetHotels();

        [Get("/NewAppMethods.cfm?methodCall=getVisas")]
        Task<TourInfo> GetVisas();

        [Get("/NewAppMethods.cfm?methodCall=getTransportation")]
        Task<TourInfo> GetTransportation();

        /// <summary>
        /// This takes the same inputs as the searches but sends them as TournamentEventLevelID and
        /// year.
        /// </summary>
        [Get("/NewAppMethods.cfm?methodCall=getTourDetails&TournamentEventLevelID={eventLevel}&year={eventYear}")]
        Task<DetailSheetModel> GetDetailSheets(int eventYear, string eventLevel);
    }
}
