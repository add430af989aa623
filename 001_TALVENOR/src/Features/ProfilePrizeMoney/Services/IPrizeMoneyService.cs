/*
 * Mirrors the prize money calls with plain arguments; the reads return the gateway responses,
 * while the bank-details post reduces its outcome to a bool.
 */
using System.Threading.Tasks;
using TALVENOR.Features.ProfilePrizeMoney.Models;

namespace TALVENOR.Features.ProfilePrizeMoney.Services
{
    public interface IPrizeMoneyService
    {
        Task<TournamentEventResponse> GetTournamentEvents(string playerId);
        Task<PMReceiptResponse> GetPrizeMoneyReceipt(int eventYear, int eventId, string playerId);
        Task<PMBankDetailsResponse> GetPrizeMoneyBankDetails(string userName);
        Task<bool> PostPrizeMoneyBankDetails(PMBankDetails pMBankDetails);
    }
}
