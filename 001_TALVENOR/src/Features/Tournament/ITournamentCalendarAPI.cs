/*
 * Declares the Refit client for tournament calendar data. Calendar, cutoff and detail-sheet
 * lookups send the event year and a string event level as the eventyear and eventlevel query
 * parameters. Hotel, visa and transportation lookups take no input and share the TourInfo response
 * type. None of these declarations carries an Authorization header, unlike the ranking, trip-wire
 * and withdrawal clients.
 */
using System.Threading.Tasks;
using Refit;
using System.Text.Json;
using Xamarin.Essentials;
using System.Text.Json.Serialization;
using TALVENOR.Features.Tournament.Models;

namespace TALVENOR.Features.Tournament
{
    public interface ITournamentCalendarAPI
    {
        [Get("/api/gateway/tournaments/calendar")]
        Task<TournamentCalendarResponse> SearchTournaments([AliasAs("eventyear")] int eventYear,
                                                                [AliasAs("eventlevel")] string eventLevel);

        [Get("/api/gateway/tournaments/calendar/cutoffs")]
        Task<TournamentCutOffResponse> GetTournamentCutOffs([AliasAs("eventyear")] int eventYear,
                                                                [AliasAs("eventlevel")] string eventLevel);

        [Get("/api/gateway/tournaments/gethotels")]
        Task<TourInfo> GetHotels();

        [Get("/api/gateway/tournaments/getvisas")]
        Task<TourInfo> GetVisas();

        [Get("/api/gateway/tournaments/gettransportation")]
        Task<TourInfo> GetTransportation();

        [Get("/api/gateway/tournaments/getdetailsheets")]
        Task<DetailSheetModel> GetDetailSheets([AliasAs("eventyear")] int eventYear,
                                                                [AliasAs("eventlevel")] string eventLevel);

    }
}
