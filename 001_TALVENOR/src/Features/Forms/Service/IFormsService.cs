/*
 * Abstraction for loading the forms list as the gateway's response.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Forms.Models;

namespace TALVENOR.Features.Forms.Service
{
    public interface IFormsService
    {
        Task<FormsResponse> GetFormsList();
    }
}
