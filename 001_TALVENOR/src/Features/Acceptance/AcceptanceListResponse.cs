/*
 * Maps one acceptance-list payload: an outer envelope whose "Data" object carries the event
 * details, the cutoffs, the singles and doubles draw breakdowns and the list of AcceptanceDetails
 * entries. Several properties are renamed from their JSON keys, so C# code must use the property
 * names while the payload uses the keys given in the attributes. "Content" is left untyped, so it
 * deserializes as a JsonElement.
 */
using TALVENOR.Converters;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class AcceptanceListDataResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public AcceptanceListResponse Data { get; set; }
    }

    public class AcceptanceListResponse
    {
        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("CountryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Only EventDate goes through NullableDateTimeConverter; RankDate below uses the default
        /// DateTime handling, so a JSON null there makes deserialization throw, and a missing key
        /// leaves DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDate")]
        public DateTime? EventDate { get; set; }

        [JsonPropertyName("RankDateOfOrigAcceptList")]
        public DateTime RankDate { get; set; }

        /// <summary>
        /// A JSON number outside the short range of -32768 to 32767 makes deserialization throw
        /// rather than truncate; this holds for every short here.
        /// </summary>
        [JsonPropertyName("OrigAcceptListCutoff")]
        public short OriginalCutOff { get; set; }

        [JsonPropertyName("DblOrigAcceptListCutoff")]
        public short DoublesOriginalCutOff { get; set; }

        [JsonPropertyName("DrawBreakdownSingles")]
        public DrawBreakdownSingles DrawBreakdownSinglesFields { get; set; }

        [JsonPropertyName("DrawBreakdownDoubles")]
        public DrawBreakdownDoubles DrawBreakdownDoublesFields { get; set; }

        [JsonPropertyName("AcceptanceList")]
        public List<AcceptanceDetails> AcceptanceList { get; set; }

        [JsonPropertyName("DblDrawSize")]
        public short? DoublesDrawSize { get; set; }

        /// <summary>
        /// Despite the Doubles prefix, these two JSON keys carry no doubles marker.
        /// </summary>
        [JsonPropertyName("CutoffPlayerId")]
        public string DoublesCutoffPlayerId { get; set; }

        [JsonPropertyName("CutoffPartnerId")]
        public string DoublesCutoffPartnerId { get; set; }

        [JsonPropertyName("CutoffRank")]
        public short CutoffRank { get; set; }
    }
}
