/*
 * Query-string parameters for a deadline request, where Refit's AliasAs sets the key each property
 * is sent under. EntryDeadlineDate is a string, so the caller decides the date format.
 */
using Refit;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryDeadlineQuery
    {
        [AliasAs("matchtype")]
        public string MatchType { get; set; }

        [AliasAs("playerId")]
        public string PlayerId { get; set; }

        [AliasAs("deadlinedate")]
        public string EntryDeadlineDate { get; set; }
    }
}
