/*
 * Calls the remote withdrawal API through a Refit client, turning the app's own arguments into
 * query and request objects. Read methods pack player id, match type name and deadline date into
 * WithdrawalQuery or WithdrawalDeadlineQuery objects. Post methods map each selected
 * WithdrawalEventDetail into a WithdrawalConfirmEventQuery with entry status "W" and send the list
 * along with the user name. Results are returned exactly as the API call yields them.
 */
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TALVENOR.Features.Withdrawals
{
    public class WithdrawalService : IWithdrawalService
    {
        private readonly IWithdrawalAPI WithdrawalAPI;
        public WithdrawalService()
        {
            // The client and its base URL are fixed when the service is constructed, so a later
            // change to App.CurrentSettings.BaseTALVENORServiceUrl does not reach an existing
            // instance.
            WithdrawalAPI = RestService.For<IWithdrawalAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<WithdrawalEventDetailResponse> GetWithdrawalDeadlineDateDetailsAsync(string playerId, MatchType matchType, string deadlineDate)
        {
            WithdrawalDeadlineQuery params_ = new WithdrawalDeadlineQuery
            {
                MatchType = matchType.ToString(),
                PlayerId = playerId,
                WithdrawalDeadlineDate = deadlineDate
            };

            return await WithdrawalAPI.GetWithdrawalDeadlineDateDetails(params_);
        }

        public async Task<WithdrawalEventDetailResponse> GetDoublesOnsiteWithdrawalDeadlineDateDetailsAsync(string playerId, string deadlineDate)
        {
            WithdrawalDeadlineQuery params_ = new WithdrawalDeadlineQuery
            {
                PlayerId = playerId,
                DeadlineDate = deadlineDate.Replace(':', '_')
            };

            return await WithdrawalAPI.GetDoublesOnsiteWithdrawalDeadlineDateDetails(params_);
        }
        public async Task<WithdrawalDeadlineDates> GetWithdrawalDeadlineDates(string playerId, MatchType matchType)
        {
            WithdrawalQuery params_ = new WithdrawalQuery
            {
                MatchType = matchType.ToString(),
                PlayerId = playerId
            };

            return await WithdrawalAPI.GetWithdrawalDeadlineDates(params_);
        }

        public async Task<WithdrawalDeadlineDatesDoublesOnsite> GetDoublesOnsiteWithdrawalDeadlineDates(string playerId)
        {
            // No match type is set here, unlike in GetWithdrawalDeadlineDates.
            WithdrawalQuery params_ = new WithdrawalQuery
            {
                PlayerId = playerId
            };

            return await WithdrawalAPI.GetDoublesOnsiteWithdrawalDeadlineDates(params_);
        }

        public async Task<WithdrawalEventsReponse> GetWithdrawalEvents(string playerId, MatchType matchType)
        {
            WithdrawalQuery params_ = new WithdrawalQuery
            {
                MatchType = matchType.ToString(),
                PlayerId = playerId
            };

            return await WithdrawalAPI.GetWithdrawalEvents(params_);
        }

        public async Task<WithdrawalConfirmEventResponse> PostSinglesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents)
        {
            var params_ = new List<WithdrawalConfirmEventQuery>();
            // One query is built per selected event, in input order. An empty list sends an empty
            // list, and a null list throws.
            foreach (var e in withdrawalsSelectedEvents)
            {
                var q = new WithdrawalConfirmEventQuery
                {
                    EventYear = e.EventYear,
                    EventId = e.EventId,
                    EntryStatus = "W",
                    Choice = e.Choice,
                    Within = e.Within,
                    UseProtectedRanking = e.UseProtectedRank,
                    PartnerId = e.PartnerId,
                    UserId = userName
                };

                params_.Add(q);
            }

            // userName is passed to the call itself and is also stamped into each item's UserId.
            return await WithdrawalAPI.PostSinglesWithdrawalsSelected(userName, params_);
        }

        public async Task<WithdrawalConfirmEventResponse> PostDoublesWithdrawalsSelected(string userName, List<WithdrawalEventDetail> withdrawalsSelectedEvents)
        {
            var params_ = new List<WithdrawalConfirmEventQuery>();
            foreach (var e in withdrawalsSelectedEvents)
            {
                var q = new WithdrawalConfirmEventQuery
                {
                    EventYear = e.EventYear,
                    EventId = e.EventId,
                    EntryStatus = "W",
                    Choice = e.Choice,
                    Within = e.IsDoublesOnSiteEntry || e.Within == 0 ? null : e.Within,
                    UseProtectedRanking = e.UseProtectedRank,
                    PartnerId = e.PartnerId,
                    UserId = userName,
                    IsDoublesOnSiteEntry = e.IsDoublesOnSiteEntry,
                    EnterDoublesOnSiteMainDrawOnly = e.IsDoublesOnSiteMainDrawOnly ?? false
                };

                params_.Add(q);
            }

            return await WithdrawalAPI.PostDoublesWithdrawalsSelected(userName, params_);
        }
    }
}
