/*
 * Serves withdrawal data from fixed mock files in place of a remote service, behind the same
 * IWithdrawalService interface that WithdrawalService implements. Each method picks one constant
 * resource name and hands it to the inherited ReadFile. Every call therefore returns the same
 * canned content whatever player, date or selected events are passed. No state is kept between
 * calls and no call order is needed.
 */
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Features.Withdrawals
{
    public class MockWithdrawalService : MockService, IWithdrawalService
    {
        /// <summary>
        /// Resource names carry the feature namespace as a prefix. The singles and doubles pair
        /// below is chosen by match type, and each of the others backs one method.
        /// </summary>
        private const string MockWithdrawalByDeadlineDataSinglesFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalSinglesEventListByDeadlineDateData.json";
        private const string MockWithdrawalByDeadlineDataDoublesFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalDoublesEventListByDeadlineDateData.json";
        private const string MockWithdrawalByDeadlineDataDoublesOnsiteFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalDoublesOnsiteEventListByDeadlineDateData.json";
        private const string MockWithdrawalDatesDataDoublesOnsiteFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalDoublesOnsiteDatesData.json";
        private const string MockWithdrawalDatesDataFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalDatesData.json";
        private const string MockWithdrawalEventsDataFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalEventsData.json";
        private const string MockWithdrawalSinglesConfirmDataFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalSinglesConfirmData.json";
        private const string MockWithdrawalDoublesConfirmDataFileName = "TALVENOR.Features.Withdrawals.Mock.MockWithdrawalDoublesConfirmData.json";

        public async Task<WithdrawalEventDetailResponse> GetWithdrawalDeadlineDateDetailsAsync(string playerId, MatchType matchType, string deadlineDate)
        {
            // Only MatchType.Singles selects the singles data; every other match type falls
            // through to the doubles file.
            string fileName = matchType.Equals(MatchType.Singles) ? MockWithdrawalByDeadlineDataSinglesFileName : MockWithdrawalByDeadlineDataDoublesFileName;
            return await ReadFile<WithdrawalEventDetailResponse>(fileName);
        }

        public async Task<WithdrawalEventDetailResponse> GetDoublesOnsiteWithdrawalDeadlineDateDetailsAsync(string playerId, string deadlineDate)
        {
            // Both arguments are ignored, so the onsite detail file is always returned.
            string fileName = MockWithdrawalByDeadlineDataDoublesOnsiteFileName;
            return await ReadFile<WithdrawalEventDetailResponse>(fileName);
        }

        public async Task<WithdrawalDeadlineDates> GetWithdrawalDeadlineDates(string playerId, MatchType matchType)
        {
            // matchType and playerId are ignored, so singles and doubles callers get identical
            // deadline dates.
            return await ReadFile<WithdrawalDeadlineDates>(MockWithdrawalDatesDataFileName);
        }

        public async Task<WithdrawalDeadlineDatesDoublesOnsite> GetDoublesOnsiteWithdrawalDeadlineDates(string playerId)
        {
            return await ReadFile<WithdrawalDeadlineDatesDoublesOnsite>(MockWithdrawalDatesDataDoublesOnsiteFileName);
        }

        public async Task<WithdrawalEventsReponse> GetWithdrawalEvents(string playerId, MatchType matchType)
        {
            return await ReadFile<WithdrawalEventsReponse>(MockWithdrawalEventsDataFileName);
        }

        public async Task<WithdrawalConfirmEventResponse> PostDoublesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents)
        {
            return await ReadFile<WithdrawalConfirmEventResponse>(MockWithdrawalDoublesConfirmDataFileName);
        }

        public async Task<WithdrawalConfirmEventResponse> PostDoublesOnsiteWithdrawalsSelected(string playerId, List<WithdrawalEventDetail> withdrawalsSelectedEvents)
        {
            // The onsite confirmation reuses the plain doubles confirm data, since no separate
            // onsite confirm file is defined.
            return await ReadFile<WithdrawalConfirmEventResponse>(MockWithdrawalDoublesConfirmDataFileName);
        }

        public async Task<WithdrawalConfirmEventResponse> PostSinglesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents)
        {
            // The selected events list is never read, so an empty or null list still yields the
            // canned confirmation.
            return await ReadFile<WithdrawalConfirmEventResponse>(MockWithdrawalSinglesConfirmDataFileName);
        }
    }
}
