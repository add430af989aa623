/*
 * Members have no explicit values and start at zero, so default(PRApplicationState) is Initial.
 */
namespace TALVENOR.Features.Ranking
{
    public enum PRApplicationState
    {
        Initial,
        CanApply,
        Applied,
        Approved
    }

    public enum RankingStatus
    {
        A,
        F,
        D
    }
}
