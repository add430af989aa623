/*
 * JSON settings for one cup tournament, holding its name plus start and end dates.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class QuatezoCupSettings
    {
		[JsonPropertyName("StartDate")]
		public DateTime StartDate { get; set; }

		[JsonPropertyName("EndDate")]
		public DateTime EndDate { get; set; }

		[JsonPropertyName("TournamentName")]
		public string TournamentName { get; set; }
	}
}
