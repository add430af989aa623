/*
 * Answers the contact calls by deserializing bundled JSON resources through ReadFile from the
 * MockService base. There is one resource per section, read again on every call, and no state is
 * kept.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Services;

namespace TALVENOR.Features.Contacts.Service
{
    /// <summary>
    /// Serves the contact sections from bundled JSON files instead of the live service.
    /// </summary>
    public class MockContactsService : MockService, IContactsService
    {
        /// <summary>
        /// Each name joins the dotted Features.Contacts.Mocks path and a file name, so a moved or
        /// renamed mock file needs its constant changed to match.
        /// </summary>
        private const string MockPlayerRelationsFileName = "TALVENOR.Features.Contacts.Mocks.PlayerRelations.json";
        private const string MockMedicalServicesFileName = "TALVENOR.Features.Contacts.Mocks.MedicalServices.json";
        private const string MockCouncilAndBoardFileName = "TALVENOR.Features.Contacts.Mocks.CouncilAndBoard.json";
        private const string MockFAQsFileName = "TALVENOR.Features.Contacts.Mocks.FAQs.json";
        private const string MockDirectoriesFileName = "TALVENOR.Features.Contacts.Mocks.Directories.json";

        public async Task<PlayerRelationsResponse> GetPlayerRelations() => await ReadFile<PlayerRelationsResponse>(MockPlayerRelationsFileName);

        public async Task<MedicalServiceResponse> GetMedicalServices() => await ReadFile<MedicalServiceResponse>(MockMedicalServicesFileName);

        public async Task<CouncilAndBoardResponse> GetCouncilAndBoard() => await ReadFile<CouncilAndBoardResponse>(MockCouncilAndBoardFileName);

        public async Task<FAQsResponse> GetFAQs() => await ReadFile<FAQsResponse>(MockFAQsFileName);

        public async Task<DirectoriesResponse> GetDirectories() => await ReadFile<DirectoriesResponse>(MockDirectoriesFileName);
    }
}
