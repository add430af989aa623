/*
 * Service counterpart of the withdrawal API. Lookups take a player id and, except for the
 * doubles-onsite calls, a MatchType, and the deadline date is passed as a string. The submit calls
 * take WithdrawalEventDetail items, not the WithdrawalConfirmEventQuery items the API posts.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Withdrawals
{
    public interface IWithdrawalService
    {
        Task<WithdrawalDeadlineDates> GetWithdrawalDeadlineDates(string playerId, MatchType matchType);
        Task<WithdrawalEventsReponse> GetWithdrawalEvents( string playerId,  MatchType matchType);
        Task<WithdrawalEventDetailResponse> GetWithdrawalDeadlineDateDetailsAsync(string playerId, MatchType matchType, string deadlineDate);
        /// <summary>
        /// Like the onsite dates call below, the onsite details call takes no MatchType.
        /// </summary>
        Task<WithdrawalEventDetailResponse> GetDoublesOnsiteWithdrawalDeadlineDateDetailsAsync(string playerId, string deadlineDate);
        /// <summary>
        /// Takes only the player id; unlike the other date lookups there is no match type.
        /// </summary>
        Task<WithdrawalDeadlineDatesDoublesOnsite> GetDoublesOnsiteWithdrawalDeadlineDates(string playerId);
        Task<WithdrawalConfirmEventResponse> PostSinglesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents);
        Task<WithdrawalConfirmEventResponse> PostDoublesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents);

    }
}
