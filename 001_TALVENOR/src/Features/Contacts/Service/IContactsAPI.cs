/*
 * Declares one GET endpoint per contact section under /api/gateway/contacts, each returning its
 * own response wrapper with the payload under "Content".
 */
using System.Threading.Tasks;
using TALVENOR.Features.Contacts.Models;
using Refit;

namespace TALVENOR.Features.Contacts.Service
{
    /// <summary>
    /// The five contact sections, all with bearer auth and no parameters.
    /// </summary>
    public interface IContactsAPI
    {
        [Get("/api/gateway/contacts/playerrelations")]
        [Headers("Authorization: Bearer")]
        Task<PlayerRelationsResponse> GetPlayerRelations();

        /// <summary>
        /// This response carries HTML as well as contacts; MedicalServiceContent turns that text
        /// into a web view source on each read.
        /// </summary>
        [Get("/api/gateway/contacts/medicalservices")]
        [Headers("Authorization: Bearer")]
        Task<MedicalServiceResponse> GetMedicalServices();

        [Get("/api/gateway/contacts/councilandboard")]
        [Headers("Authorization: Bearer")]
        Task<CouncilAndBoardResponse> GetCouncilAndBoard();

        [Get("/api/gateway/contacts/faqs")]
        [Headers("Authorization: Bearer")]
        Task<FAQsResponse> GetFAQs();

        [Get("/api/gateway/contacts/directories")]
        [Headers("Authorization: Bearer")]
        Task<DirectoriesResponse> GetDirectories();
    }
}
