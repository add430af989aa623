/*
 * Offline implementation of IPrizeMoneyService that returns canned JSON through ReadFile from the
 * MockService base instead of calling the server.
 */
using TALVENOR.Features.ProfilePrizeMoney.Models;
using System.Threading.Tasks;

namespace TALVENOR.Features.ProfilePrizeMoney.Services
{
    public class MockPrizeMoneyService : TALVENOR.Services.MockService, IPrizeMoneyService
    {
        const string MockTournamentEvent = "TALVENOR.Features.ProfilePrizeMoney.Mock.MockTournamentEventData.json";
        const string MockPrizeMoneyReceipt = "TALVENOR.Features.ProfilePrizeMoney.Mock.MockPrizeMoneyReceiptData.json";
        const string MockPrizeMoneyBankDetail = "TALVENOR.Features.ProfilePrizeMoney.Mock.MockPrizeMoneyBankDetails.json";
        /// <summary>
        /// Arguments are ignored: every call returns the same file contents whatever user, year,
        /// event or player is passed.
        /// </summary>
        public async Task<PMBankDetailsResponse> GetPrizeMoneyBankDetails(string userName)
        {
            return await ReadFile<PMBankDetailsResponse>(MockPrizeMoneyBankDetail);
        }

        public async Task<PMReceiptResponse> GetPrizeMoneyReceipt(int eventYear, int eventId, string playerId)
        {
            return await ReadFile<PMReceiptResponse>(MockPrizeMoneyReceipt);
        }

        public async Task<TournamentEventResponse> GetTournamentEvents(string playerId)
        {
            return await ReadFile<TournamentEventResponse>(MockTournamentEvent);
        }

        /// <summary>
        /// Reports success at once and keeps nothing, so posted bank details do not show up in a
        /// later GetPrizeMoneyBankDetails.
        /// </summary>
        public Task<bool> PostPrizeMoneyBankDetails(PMBankDetails pMBankDetails)
        {
            return Task.FromResult(true);
        }
    }
}
