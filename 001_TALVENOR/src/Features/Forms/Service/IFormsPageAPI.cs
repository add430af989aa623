using System.Threading.Tasks;
using TALVENOR.Features.Forms.Models;
using Refit;

namespace TALVENOR.Features.Forms.Service
{
    /// <summary>
    /// Forms list, with bearer auth.
    /// </summary>
    public interface IFormsPageAPI
    {
        [Get("/api/gateway/resources/forms")]
        [Headers("Authorization: Bearer")]
        Task<FormsResponse> GetFormsList();
    }
}
