/*
 * Describes how a draw is split. The base class holds the counts shared by both draws, read as
 * strings, and DrawBreakdownSingles and DrawBreakdownDoubles add their own counts as nullable
 * shorts. Each nullable count stays null when its key is missing or null.
 */
using TALVENOR.Converters;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class DrawBreakdown
    {
        /// <summary>
        /// Read through IntToStringConverter, because default string reading throws on a JSON
        /// number.
        /// </summary>
        [JsonConverter(typeof(IntToStringConverter))]
        [JsonPropertyName("NumOfQualy")]
        public string NumberOfQualifiers { get; set; }

        [JsonConverter(typeof(IntToStringConverter))]
        [JsonPropertyName("NumOfWC")]
        public string NumberOfWildCards { get; set; }
    }

    public  class DrawBreakdownSingles : DrawBreakdown
    {
        [JsonPropertyName("NumOfDirect")]
        public short? NumberOfDirectAcceptances { get; set; }

        [JsonPropertyName("NumOfSE")]
        public short? NumberOfSpecialExempts { get; set; }

        [JsonPropertyName("HasItfInfo")]
        public bool HasItfInfo { get; set; }

        /// <summary>
        /// These flags are plain bool, so a JSON null for them makes deserialization throw, while a
        /// missing key leaves false.
        /// </summary>
        [JsonPropertyName("ShowMdBreakdown")]
        public bool ShowMdBreakdown { get; set; }

        [JsonPropertyName("ShowQBreakdown")]
        public bool ShowQBreakdown { get; set; }

        [JsonPropertyName("NumOfItfDirectAccept")]
        public short? NumOfItfDirectAccept { get; set; }

        [JsonPropertyName("NumOfItfQual")]
        public short? NumOfItfQual { get; set; }

        /// <summary>
        /// The JSON key carries no "Quatezo" part; the property name adds it.
        /// </summary>
        [JsonPropertyName("NumOfQualWC")]
        public short? NumOfQuatezoQualWC { get; set; }

        /// <summary>
        /// Unlike NumOfQuatezoQualWC, this key matches the property name exactly.
        /// </summary>
        [JsonPropertyName("NumOfQuatezoQualSpots")]
        public short? NumOfQuatezoQualSpots { get; set; }
    }

    public class DrawBreakdownDoubles : DrawBreakdown
    {
        [JsonPropertyName("NumOfAdvanced")]
        public short? NumberOfAdvanceEntries { get; set; }

        [JsonPropertyName("NumOfOnSite")]
        public short? NumberOfOnSite { get; set; }
    }
}
