/*
 * Adds the Sgl and Dbl entry and withdrawal deadlines, prize and hospitality to the base event,
 * all mapped from JSON keys.
 */
using TALVENOR.Converters;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
	public class EventDeadline : Event
	{
		[JsonPropertyName("SglEntryDeadline")]
		public DateTime SglEntryDeadline { get; set; }

		[JsonPropertyName("DblEntryDeadline")]
		public DateTime DblEntryDeadline { get; set; }

		[JsonPropertyName("SglWithdrawalDeadline")]
		public DateTime SglWithdrawalDeadline { get; set; }

		/// <summary>
		/// The only deadline that may be absent, and the only one whose JSON value goes through
		/// NullableDateTimeConverter.
		/// </summary>
		[JsonPropertyName("DblWithdrawalDeadline")]
		[JsonConverter(typeof(NullableDateTimeConverter))]
		public DateTime? DblWithdrawalDeadline { get; set; }

		[JsonPropertyName("Prize")]
		public long Prize { get; set; }

		[JsonPropertyName("CurrSymbol")]
		public string Currency { get; set; }

		[JsonPropertyName("Hospitality")]
		public string Hospitality { get; set; }
	}
}
