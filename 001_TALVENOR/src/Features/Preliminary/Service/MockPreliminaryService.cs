/*
 * Serves the preliminary service calls from four fixed JSON files through the inherited ReadFile,
 * one per match type and request kind. The answer depends only on which method is called and, for
 * events, on the match type. Year, event id, deadline and event type do not change it.
 */
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Services;
using System.Threading.Tasks;

namespace TALVENOR.Features.Preliminary.Service
{
    public class MockPreliminaryService : MockService, IPreliminaryService
    {
        /// <summary>
        /// Names of the mock files: singles and doubles each have one list file and one events
        /// file.
        /// </summary>
        const string MockSinglesPreliminaryListFileName = "TALVENOR.Features.Preliminary.Mock.MockPreliminaryListSinglesData.json";
        const string MockDoublesPreliminaryListFileName = "TALVENOR.Features.Preliminary.Mock.MockPreliminaryListDoublesData.json";
        const string MockSinglesPreliminaryEventsFileName = "TALVENOR.Features.Preliminary.Mock.MockPreliminarySinglesEventsData.json";
        const string MockDoublesPreliminaryEventsFileName = "TALVENOR.Features.Preliminary.Mock.MockPreliminaryDoublesEventsData.json";

        public MockPreliminaryService()
        {

        }
        public async Task<PreliminaryResponseData> GetSinglesPreliminaryListAsync(int eventYear, string eventId)
        {
            string mockFileName = MockSinglesPreliminaryListFileName;

            return await ReadFile<PreliminaryResponseData>(mockFileName);
        }

        public async Task<PreliminaryResponseData> GetDoublesPreliminaryListAsync(int eventYear, string eventId)
        {
            string mockFileName = MockDoublesPreliminaryListFileName;
            return await ReadFile<PreliminaryResponseData>(mockFileName);
        }

        public async Task<PreliminaryEventsData> GetPreliminariesEventsAsync(MatchType matchType, string deadlineDate, string eventType)
        {
            // Singles picks the singles events file; every other MatchType value, not only
            // Doubles, gets the doubles file.
            string mockFileName = matchType.Equals(MatchType.Singles) ?
                MockSinglesPreliminaryEventsFileName : MockDoublesPreliminaryEventsFileName;

            return await ReadFile<PreliminaryEventsData>(mockFileName);
        }
    }
}
