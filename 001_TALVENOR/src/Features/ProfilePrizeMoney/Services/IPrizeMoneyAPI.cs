/*
 * Refit contract for prize money: events by player, one receipt, and bank details, which are read
 * by user name and written as a JSON body.
 */
using System.Threading.Tasks;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Refit;

namespace TALVENOR.Features.ProfilePrizeMoney.Services
{
    /// <summary>
    /// Prize money events, receipts and bank details, all with bearer auth.
    /// </summary>
    public interface IPrizeMoneyAPI
    {
        [Get("/api/gateway/prizemoney/events")]
        [Headers("Authorization: Bearer")]
        Task<TournamentEventResponse> GetTournamentEvents([AliasAs("playerid")] string playerId);

        /// <summary>
        /// The receipt needs all three query parameters: the event year and event id as integers,
        /// and the player id.
        /// </summary>
        [Get("/api/gateway/prizemoney/receipt")]
        [Headers("Authorization: Bearer")]
        Task<PMReceiptResponse> GetPrizeMoneyReceipt([AliasAs("eventyear")] int eventYear, [AliasAs("eventid")] int eventId,
            [AliasAs("playerid")] string playerId);

        [Get("/api/gateway/prizemoney/bankdetails")]
        [Headers("Authorization: Bearer")]
        Task<PMBankDetailsResponse> GetPrizeMoneyBankDetails([AliasAs("username")] string userName);

        /// <summary>
        /// Bank details are posted whole; the user name is not a separate parameter here.
        /// </summary>
        [Post("/api/gateway/prizemoney/bankdetails")]
        [Headers("Authorization: Bearer")]
        Task<PostBankInfoResponse> PostPrizeMoneyBankDetails([Body(BodySerializationMethod.Serialized)] PMBankDetails bankDetailsRequest);
    }
}
