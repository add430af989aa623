/*
 * Serves tournament calendar, cutoff and detail-sheet data from JSON resources named by the
 * constants below, using the same ITournamentCalendarService contract as the API-backed service.
 * Each method picks a resource name and passes it to ReadFile, inherited from MockService. It then
 * shapes the deserialized response into the contract's return type. The hotel, transportation and
 * visa members throw NotImplementedException, so callers using this implementation must not reach
 * them.
 */
using TALVENOR.Services;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using TALVENOR.Models.Enums;
using System.Linq;
using TALVENOR.Features.Tournament.Models;
using System.Text.Json;

namespace TALVENOR.Features.Tournament
{
    public class MockTournamentCalendarService : MockService, ITournamentCalendarService
    {
        /// <summary>
        /// Each name is handed to ReadFile. GetTournamentCutoffs chooses among the four cutoff
        /// names by year and by whether the type is Tour.
        /// </summary>
        private const string MockCalendarFileName = "TALVENOR.Features.Tournament.Mock.MockTournamentCalendarAllData.json";
        private const string MockCutOffTourFileName = "TALVENOR.Features.Tournament.Mock.MockTournamentCutOffsTour.json";
        private const string MockCutOffChFileName = "TALVENOR.Features.Tournament.Mock.MockTournamentCutOffsCh.json";
        private const string MockCutOffTourFileName2018 = "TALVENOR.Features.Tournament.Mock.MockTournamentCutOffsTour2018.json";
        private const string MockCutOffChFileName2018 = "TALVENOR.Features.Tournament.Mock.MockTournamentCutOffsCh2018.json";
        private const string MockDetailSheetFileName = "TALVENOR.Features.Tournament.Mock.MockTournamentDetailSheet.json";

        public async Task<Tuple<List<TournamentGroup>, TournamentContent>> GetTournamentCalendar(int eventYear, TournamentType eventType)
        {
            // The calendar resource is read on every call, so each call starts from a fresh object
            // graph before the filter below edits it.
            var results = await ReadFile<TournamentCalendarResponse>(MockCalendarFileName);

            var tournamentGroups = new List<TournamentGroup>();
            TournamentContent tournamentContent = null;

            // The filter keeps the weeks with an event of the level, and only those events in them.
            if (eventType != TournamentType.All)
            {
                if (results != null && results.TournamentPDFs.TournamentsResultSet.Weeks.Any())
                {
                    // Select the tournament that match the give event type
                    tournamentGroups = results.TournamentPDFs.TournamentsResultSet.Weeks.FindAll(c => c.Tournaments.Any(t => t.EventLevel == eventType));
                    // RemoveAll trims each kept week's event list in place. For level A, a week
                    // holding events of levels A, A and B comes back with only the two A events.
                    tournamentGroups.ForEach(c => c.Tournaments.RemoveAll(t => t.EventLevel != eventType));
                }
            }
            else
            {
                tournamentGroups = results.TournamentPDFs.TournamentsResultSet.Weeks;
            }
            // The content still references the unfiltered Weeks list, so weeks with no match stay
            // in it, while the kept weeks inside it share the trimmed event lists.
            tournamentContent = results.TournamentPDFs;

            return new Tuple<List<TournamentGroup>, TournamentContent>(tournamentGroups, tournamentContent);
        }

        public async Task<List<TournamentCutoffGroup>> GetTournamentCutoffs(int eventYear, TournamentType eventType)
        {
            var cutOffGroups = new List<TournamentCutoffGroup>();

            string fileName;
            // Year 2019 selects the plain-named files and every other year selects the
            // 2018-suffixed ones. Within either branch, Tour selects the Tour file and every other
            // type, All included, selects the Ch file. For example, year 2020 with Tour reads
            // MockCutOffTourFileName2018.
            if (eventYear == 2019)
            {
                if (eventType == TournamentType.Tour)
                {
                    fileName = MockCutOffTourFileName;
                }
                else
                {
                    fileName = MockCutOffChFileName;
                }
            }
            else
            {
                if (eventType == TournamentType.Tour)
                {
                    fileName = MockCutOffTourFileName2018;
                }
                else
                {
                    fileName = MockCutOffChFileName2018;
                }
            }    
            var response = await ReadFile<TournamentCutOffResponse>(fileName);

            // A null response or one with no weeks yields the empty list created above rather than
            // null.
            if (response != null && response.TournamentsResultSet.Weeks.Any())
            {
                cutOffGroups = response.TournamentsResultSet.Weeks;
            }

            return cutOffGroups;
        }

        public Task<TourInfo> GetHotels()
        {
            throw new NotImplementedException();
        }

        public Task<TourInfo> GetTransportation()
        {
            throw new NotImplementedException();
        }

        public Task<TourInfo> GetVisas()
        {
            throw new NotImplementedException();
        }

        public async Task<DetailSheetModel> GetDetailSheets(int eventYear, TournamentType eventType)
        {
            return await ReadFile<DetailSheetModel>(MockDetailSheetFileName);
        }
    }
}
