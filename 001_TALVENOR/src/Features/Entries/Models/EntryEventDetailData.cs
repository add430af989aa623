/*
 * Wraps a JSON response: an untyped Content value and a Data list of entry events.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
	public class EntryEventDetailData
	{
		[JsonPropertyName("Content")]
		public object Content { get; set; }
		[JsonPropertyName("Data")]
		public List<EntryEvent> Data { get; set; }
	}
}
