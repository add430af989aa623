/*
 * Fetches tournament calendar, cutoff, detail-sheet and travel information through a Refit client
 * built over an authenticated HttpClient at construction. The travel and detail-sheet methods
 * return the API result as is. The calendar and cutoff methods unwrap the week groups from the
 * response, narrow the calendar to the requested level, and fall back to an empty list when
 * nothing usable comes back.
 */
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace TALVENOR.Features.Tournament
{
    public class TournamentCalendarService: ITournamentCalendarService
    {
        /// <summary>
        /// This is created once in the constructor from App.CurrentSettings, so the settings must
        /// be loaded before this service is constructed.
        /// </summary>
        private readonly ITournamentCalendarAPI _calendarAPI;

        public TournamentCalendarService()
        {
            _calendarAPI = RestService.For<ITournamentCalendarAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<TourInfo> GetHotels()
        {
            return await _calendarAPI.GetHotels();
        }

        public async Task<TourInfo> GetVisas()
        {
            return await _calendarAPI.GetVisas();
        }
        public async Task<TourInfo> GetTransportation()
        {
            return await _calendarAPI.GetTransportation();
        }

        public async Task<DetailSheetModel> GetDetailSheets(int eventYear, TournamentType eventType)
        {
            // The enum is sent as its member name through ToString, so TournamentType.All travels
            // as "All".
            return await _calendarAPI.GetDetailSheets(eventYear, eventType.ToString());
        }

        public async Task<Tuple<List<TournamentGroup>, TournamentContent>> GetTournamentCalendar(int eventYear, TournamentType eventType)
        {
            var tournamentGroups = new List<TournamentGroup>();
            TournamentContent tournamentContent = null;

            var results = await _calendarAPI.SearchTournaments(eventYear, eventType.ToString());

            // A null response or one with no weeks returns an empty group list with null content
            // in Item2, so callers must check Item2 before using it.
            if (results != null && results.TournamentPDFs.TournamentsResultSet.Weeks.Any())
            {
                if (eventType != TournamentType.All)
                {
                    // Select the tournament that match the give event type
                    tournamentGroups = results.TournamentPDFs.TournamentsResultSet.Weeks.FindAll(c => c.Tournaments.Any(t => t.EventLevel == eventType));
                    // The API already receives the event type, yet the weeks are still narrowed
                    // here. RemoveAll edits each kept week in place, which also changes the event
                    // lists reachable through tournamentContent.
                    tournamentGroups.ForEach(c => c.Tournaments.RemoveAll(t => t.EventLevel != eventType));
                }
                else
                {
                    tournamentGroups = results.TournamentPDFs.TournamentsResultSet.Weeks;
                }
                tournamentContent = results.TournamentPDFs;
            }

            return new Tuple<List<TournamentGroup>, TournamentContent>(tournamentGroups, tournamentContent);
        }

        public async Task<List<TournamentCutoffGroup>> GetTournamentCutoffs(int eventYear, TournamentType eventType)
        {
            var cutOffGroups = new List<TournamentCutoffGroup>();

            var results = await _calendarAPI.GetTournamentCutOffs(eventYear, eventType.ToString());

            // The caller gets an empty list, not null, when the API returns nothing or no weeks.
            if (results != null && results.TournamentsResultSet.Weeks.Any())
            {
                cutOffGroups = results.TournamentsResultSet.Weeks;
            }

            return cutOffGroups;
        }
    }
}
