/*
 * Pairs a player identifier with a status given as plain text.
 */
namespace TALVENOR.Features.Ranking
{
    public class StatusRanking
    {
        public string PlayerId { get; set; }
        public string Status { get; set; }
    }
}
