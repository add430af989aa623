using System.Threading.Tasks;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Contacts.Service
{
    /// <summary>
    /// Live implementation over IContactsAPI. Every call returns null instead of throwing;
    /// failures go to telemetry and the page shows its empty message.
    /// </summary>
    public class ContactsService : NullOnErrorService, IContactsService
    {
        private readonly IContactsAPI ContactsAPI;

        public ContactsService()
        {
            ContactsAPI = RestService.For<IContactsAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public Task<PlayerRelationsResponse> GetPlayerRelations() => CallAsync(() => ContactsAPI.GetPlayerRelations(), nameof(GetPlayerRelations));

        public Task<MedicalServiceResponse> GetMedicalServices() => CallAsync(() => ContactsAPI.GetMedicalServices(), nameof(GetMedicalServices));

        public Task<CouncilAndBoardResponse> GetCouncilAndBoard() => CallAsync(() => ContactsAPI.GetCouncilAndBoard(), nameof(GetCouncilAndBoard));

        public Task<FAQsResponse> GetFAQs() => CallAsync(() => ContactsAPI.GetFAQs(), nameof(GetFAQs));

        public Task<DirectoriesResponse> GetDirectories() => CallAsync(() => ContactsAPI.GetDirectories(), nameof(GetDirectories));
    }
}
