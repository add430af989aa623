/*
 * Implements the same interface as FindPartnerService but takes its reply from ReadFile on the
 * file named below rather than from the API.
 */
using System;
using System.Threading.Tasks;
using TALVENOR.Services;

namespace TALVENOR.Features.Partner
{
    public class MockFindPartnerService : MockService, IFindPartnerService
    {
        private const string MockFindPartnerResultFileName = "TALVENOR.Features.Partner.MockFindPartnerResult.json";

        public async Task<FindPartnerResponse> FindPartnerAsync()
        {
            return await ReadFile<FindPartnerResponse>(MockFindPartnerResultFileName);
        }
    }
}
