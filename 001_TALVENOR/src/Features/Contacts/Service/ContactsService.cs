/*
 * Fetches the five contact sections through one Refit client, built in the constructor over the
 * authenticated HTTP client from App.CurrentSettings.BaseTALVENORServiceUrl. Each method passes
 * the Refit task straight back without awaiting or catching, and the class keeps no state beyond
 * that client.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Contacts.Service
{
    /// <summary>
    /// Live implementation over IContactsAPI. A failed call throws to the page, which shows its
    /// error message.
    /// </summary>
    public class ContactsService : IContactsService
    {
        private readonly IContactsAPI ContactsAPI;

        public ContactsService()
        {
            ContactsAPI = RestService.For<IContactsAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public Task<PlayerRelationsResponse> GetPlayerRelations() => ContactsAPI.GetPlayerRelations();

        public Task<MedicalServiceResponse> GetMedicalServices() => ContactsAPI.GetMedicalServices();

        public Task<CouncilAndBoardResponse> GetCouncilAndBoard() => ContactsAPI.GetCouncilAndBoard();

        public Task<FAQsResponse> GetFAQs() => ContactsAPI.GetFAQs();

        public Task<DirectoriesResponse> GetDirectories() => ContactsAPI.GetDirectories();
    }
}
