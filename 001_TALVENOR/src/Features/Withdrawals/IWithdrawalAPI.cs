/*
 * Declares the Refit client for withdrawal deadlines and withdrawal submissions. The GET lookups
 * take a query object whose public properties Refit sends as query-string parameters. The two
 * POSTs send the username in the query string and the selected events as a serialized body. Every
 * call declares a Bearer Authorization header.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Framework;
using Refit;



namespace TALVENOR.Features.Withdrawals
{
    public interface IWithdrawalAPI
    {
        [Get("/api/gateway/entries/withdrawaldeadlines/dates")]
        [Headers("Authorization: Bearer")]
        Task<WithdrawalDeadlineDates> GetWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries);

        /// <summary>
        /// Doubles-onsite dates come back as their own type, while the onsite details lookup below
        /// shares WithdrawalEventDetailResponse with the non-onsite one.
        /// </summary>
        [Get("/api/gateway/entries/doublesonsite/withdrawaldeadlines/dates")]
        [Headers("Authorization: Bearer")]
        Task<WithdrawalDeadlineDatesDoublesOnsite> GetDoublesOnsiteWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries);

        [Get("/api/gateway/entries/withdrawaldeadlines/events")]
        [Headers("Authorization: Bearer")]
        Task<WithdrawalEventsReponse> GetWithdrawalEvents(WithdrawalQuery withdrawalQueries);

        [Get("/api/gateway/entries/withdrawaldeadlines/events/bydeadlinedate")]
        [Headers("Authorization: Bearer")]
        Task<WithdrawalEventDetailResponse> GetWithdrawalDeadlineDateDetails
                                                            (WithdrawalDeadlineQuery withdrawalQueries);
        /// <summary>
        /// This route differs from the one above in more than the doublesonsite segment
        /// (withdraw/deadlines, byDeadlineDate), so neither path can be derived from the other.
        /// </summary>
        [Get("/api/gateway/entries/doublesonsite/withdraw/deadlines/byDeadlineDate")]          
        [Headers("Authorization: Bearer")]
        Task<WithdrawalEventDetailResponse> GetDoublesOnsiteWithdrawalDeadlineDateDetails
                                                           (WithdrawalDeadlineQuery withdrawalQueries);
       
        [Post("/api/gateway/entries/singles")]
        [Headers("Authorization: Bearer")]
        Task<WithdrawalConfirmEventResponse> PostSinglesWithdrawalsSelected([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] List<WithdrawalConfirmEventQuery> withdrawalsEvents);

        /// <summary>
        /// Same request and response shapes as the singles post; only the route tells the two
        /// apart.
        /// </summary>
        [Post("/api/gateway/entries/doubles")]      
        [Headers("Authorization: Bearer")]
        Task<WithdrawalConfirmEventResponse> PostDoublesWithdrawalsSelected([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] List<WithdrawalConfirmEventQuery> withdrawalsEvents);
       
    }
}
