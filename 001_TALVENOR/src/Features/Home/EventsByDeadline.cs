/*
 * Groups events that share one entry deadline date, which is read from the JSON key DeadlineDate.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class EventsByDeadline
    {
		[JsonPropertyName("DeadlineDate")]
		public DateTime EntryDeadlineDate { get; set; }

		[JsonPropertyName("Events")]
		public List<EventDeadline> Events { get; set; }
	}
}
