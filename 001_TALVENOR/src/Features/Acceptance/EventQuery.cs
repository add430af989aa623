/*
 * Year and id that Refit sends under the names eventYear and eventId.
 */
using Refit;

namespace TALVENOR.Features.Acceptance
{
    public class EventQuery
    {
        [AliasAs("eventYear")]
        public int EventYear { get; set; }

        [AliasAs("eventId")]
        public int EventId { get; set; }
    }
}
