/*
 * Describes one event open for entry, mapped from JSON through attributes that fix each property's
 * JSON name. Prize and both entry deadlines are nullable, so an absent value stays null rather
 * than becoming zero or DateTime.MinValue. The singles and doubles deadlines are read through
 * NullableDateTimeConverter. EntryEventDetail builds on this with per-player entry data.
 */
using TALVENOR.Converters;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
	[SuppressMessage("Design", "CA1034:Nested types should not be visible", Justification = "<Pending>")]
	public class EntryEvent
	{
		[JsonPropertyName("EventYear")]
		public long EventYear { get; set; }

		[JsonPropertyName("EventId")]
		public long EventId { get; set; }

		[JsonPropertyName("EventDisplayName")]
		public string EventDisplayName { get; set; }

		[JsonPropertyName("EventName")]
		public string EventName { get; set; }

		[JsonPropertyName("EventType")]
		public string EventType { get; set; }

		[JsonPropertyName("Prize")]
		public long? Prize { get; set; }

		[JsonPropertyName("CurrSymbol")]
		public string CurrSymbol { get; set; }

		[JsonPropertyName("Hospitality")]
		public string Hospitality { get; set; }

		[JsonConverter(typeof(NullableDateTimeConverter))]
		[JsonPropertyName("SglEntryDeadline")]
		public DateTime? SglEntryDeadline { get; set; }

		[JsonConverter(typeof(NullableDateTimeConverter))]
		[JsonPropertyName("DblEntryDeadline")]
		public DateTime? DblEntryDeadline { get; set; }
	}
}
