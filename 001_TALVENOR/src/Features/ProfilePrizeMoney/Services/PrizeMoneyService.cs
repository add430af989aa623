/*
 * Calls the prize money endpoints through a Refit client and times each call. Every method follows
 * the same pattern: it starts the shared watchTimer from BaseService, awaits the API, then stops
 * the timer and logs the timing in finally. The timing is therefore logged even when the request
 * throws. Exceptions are not caught and reach the caller.
 */
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.ProfilePrizeMoney.Services
{
    public class PrizeMoneyService : BaseService, IPrizeMoneyService
    {
        private readonly IPrizeMoneyAPI PrizeMoneyAPI;

        public PrizeMoneyService()
        {
            // The client is built once, from the base URL read at construction, so later changes
            // to App.CurrentSettings do not reach this instance.
            PrizeMoneyAPI = RestService.For<IPrizeMoneyAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<PMBankDetailsResponse> GetPrizeMoneyBankDetails(string userName)
        {
            try
            {
                watchTimer.Start();
                return await PrizeMoneyAPI.GetPrizeMoneyBankDetails(userName);
            }
            finally
            {
                watchTimer.Stop();
                // The log label is built with nameof, for example "PrizeMoneyService -
                // GetPrizeMoneyBankDetails", so it follows renames.
                LogAPIPerformance(nameof(PrizeMoneyService) + " - " + nameof(GetPrizeMoneyBankDetails));
            }
        }

        public async Task<PMReceiptResponse> GetPrizeMoneyReceipt(int eventYear, int eventId, string playerId)
        {
            try
            {
                watchTimer.Start();
                return await PrizeMoneyAPI.GetPrizeMoneyReceipt(eventYear, eventId, playerId);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(PrizeMoneyService) + " - " + nameof(GetPrizeMoneyReceipt));
            }
        }
        public async Task<TournamentEventResponse> GetTournamentEvents(string playerId)
        {
            try
            {
                watchTimer.Start();
                return await PrizeMoneyAPI.GetTournamentEvents(playerId);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(PrizeMoneyService) + " - " + nameof(GetTournamentEvents));
            }
        }

        public async Task<bool> PostPrizeMoneyBankDetails(PMBankDetails pMBankDetails)
        {
            try
            {
                watchTimer.Start();
                var postResponse = await PrizeMoneyAPI.PostPrizeMoneyBankDetails(pMBankDetails);
                // Reduces the response to a bool that is true only when a response arrived,
                // InfoResult is present and its Result is true. The && order stops at the first
                // null, so no member of a null object is read.
                return postResponse != null && postResponse.InfoResult != null && postResponse.InfoResult.Result;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(PrizeMoneyService) + " - " + nameof(PostPrizeMoneyBankDetails));
            }
        }
    }
}
