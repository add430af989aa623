/*
 * Lets pages fetch the contact sections from either the live service or the mock service, since
 * both implement it.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Contacts.Models;

namespace TALVENOR.Features.Contacts.Service
{
    public interface IContactsService
    {
        Task<PlayerRelationsResponse> GetPlayerRelations();
        Task<MedicalServiceResponse> GetMedicalServices();
        Task<CouncilAndBoardResponse> GetCouncilAndBoard();
        Task<FAQsResponse> GetFAQs();
        Task<DirectoriesResponse> GetDirectories();
    }
}
