/*
 * Fetches a player's protected-ranking summary for an event year and submits a protected-ranking
 * application, both through a Refit client built once per instance. Each call starts the inherited
 * watchTimer before its request and stops it in finally, so LogAPIPerformance runs whether the
 * call succeeds or fails. Exceptions are sent to telemetry and swallowed, so callers get a null
 * summary or false rather than an error.
 */
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace TALVENOR.Features.Ranking
{
    public class ProtectedRankingService : BaseService, IProtectedRankingService
    {
        private readonly IProtectedRankingAPI ProtectedRankingApi;

        public ProtectedRankingService()
        {
            // Refit generates the interface implementation over the client from
            // HttpClientFactory.CreateAuth; the base URL is read from App.CurrentSettings only
            // here, so later settings changes don't reach this instance.
            ProtectedRankingApi = RestService.For<IProtectedRankingAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<RankingSummary> GetProtectedRankingSummary(string playerId, int eventYear)
        {
            ProtectedRankingResponse apiResponse = null;
            try
            {
                watchTimer.Start();
                apiResponse = await ProtectedRankingApi.GetProtectedRankingSummary(playerId, eventYear);

                if(apiResponse != null)
                {
                    if(apiResponse.RankingSummary.Tournaments != null && apiResponse.RankingSummary.Tournaments.Any())
                    {
                        // Numbers tournaments from 1 in list order, overwriting any existing
                        // values: three tournaments get Index 1, 2 and 3.
                        int index = 0;
                        apiResponse.RankingSummary.Tournaments.ForEach(tournament =>
                        {
                            index++;
                            tournament.Index = index;
                        });
                    }
                }
            }

            catch (ValidationApiException validationException)
            {
                // Refit's ValidationApiException derives from ApiException, so it has to be caught
                // first; all three branches only log to telemetry.
                PZTelemetryService.TrackException(validationException);
            }
            catch (ApiException apiException)
            {
                PZTelemetryService.TrackException(apiException);
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(ProtectedRankingService) + " - " + nameof(GetProtectedRankingSummary));
            }

            // Null when the request threw or returned no response.
            return apiResponse?.RankingSummary;
        }

        public async Task<bool> ApplyProtectedRanking(string playerId)
        {
            bool hasApplied = false;

            try
            {
                watchTimer.Start();

                PRankingSentMailResponse apply = await ProtectedRankingApi.ApplyProtectedRanking(playerId);

                if(apply != null)
                {
                    // Result is nullable; a null result leaves hasApplied false, the same answer a
                    // failed call gives.
                    if(apply.Result != null)
                    {
                        hasApplied = apply.Result.Value;
                    }
                }

            }
            catch (ValidationApiException validationException)
            {
                PZTelemetryService.TrackException(validationException);
            }
            catch (ApiException apiException)
            {
                PZTelemetryService.TrackException(apiException);
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(ProtectedRankingService) + " - " + nameof(ApplyProtectedRanking));
            }

            return hasApplied;

        }
    }
}
