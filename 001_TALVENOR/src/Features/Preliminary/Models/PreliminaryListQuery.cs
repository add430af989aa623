/*
 * Query for a preliminary list request, which Refit sends as eventyear and eventid.
 */
using Refit;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryListQuery
    {
        [AliasAs("eventyear")]
        public int EventYear { get; set; }

        [AliasAs("eventid")]
        public string EventId { get; set; }
    }
}
