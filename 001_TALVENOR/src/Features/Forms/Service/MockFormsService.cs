/*
 * Serves the forms list from a bundled JSON file, read by the inherited ReadFile under the
 * resource name below, instead of calling the network.
 */
using TALVENOR.Features.Forms.Models;
using TALVENOR.Services;
using System.Threading.Tasks;

namespace TALVENOR.Features.Forms.Service
{
    public class MockFormsService : MockService, IFormsService
    {
        #region Variables
        private const string FormsDataFileName = "TALVENOR.Features.Forms.Service.MockFormsData.json";
        #endregion

        #region IFormsService Members
        public Task<FormsResponse> GetFormsList() => ReadFile<FormsResponse>(FormsDataFileName);
        #endregion
    }
}
