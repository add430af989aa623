/*
 * Query for the events request; Refit sends each property under its AliasAs name: matchtype,
 * deadlinedate and eventlevel.
 */
using System;
using Refit;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryEventsQuery
    {
        [AliasAs("matchtype")]
        public string MatchType { get; set; }

        [AliasAs("deadlinedate")]
        public String DeadlineDate { get; set; }

        [AliasAs("eventlevel")]
        public String EventLevel { get; set; }
    }
}
