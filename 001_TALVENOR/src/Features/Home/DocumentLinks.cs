/*
 * One JSON link, whose title is read from the Text key.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class DocumentLinks
    {
		[JsonPropertyName("Text")]
		public string DocumentTitle { get; set; }

		[JsonPropertyName("Url")]
		public string Url { get; set; } 
	}
}
