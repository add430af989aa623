/*
 * Doubles draw breakdown counts for an event, read from JSON. The count fields pass through
 * IntToStringConverter and are held as strings. ShowMdBreakdown and IsPastComparable are plain
 * strings, and HasItfInfo and IsTour are bools. The singles type declares several of these with
 * other types, so the two breakdowns cannot be handled as one shape.
 */
using TALVENOR.Converters;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Preliminary.Models
{
    public class DrawBreakdownDoubles
    {
        [JsonPropertyName("NumOfQualy")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfQualy { get; set; }

        [JsonPropertyName("NumOfWC")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfWc { get; set; }

        [JsonPropertyName("NumOfAdvanced")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfAdvanced { get; set; }

        [JsonPropertyName("NumOfOnSite")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfOnSite { get; set; }

        [JsonPropertyName("NumOfDirect")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfDirect { get; set; }

        [JsonPropertyName("NumOfSE")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfSE { get; set; }

        [JsonPropertyName("HasItfInfo")]
        public bool HasItfInfo { get; set; }

        [JsonPropertyName("ShowMdBreakdown")]
        public string ShowMdBreakdown { get; set; }

        [JsonPropertyName("NumOfQualWC")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfQualWC { get; set; }

        [JsonPropertyName("NumOfQuatezoQualSpots")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfQuatezoQualSpots { get; set; }

        [JsonPropertyName("IsTour")]
        public bool IsTour { get; set; }

        [JsonPropertyName("IsPastComparable")]
        public string IsPastComparable { get; set; }

        /// <summary>
        /// Passes NumOfDirect through as text but turns an empty string into null, so "24" stays
        /// "24" and "" becomes null; being JsonIgnore, it is neither read from nor written to JSON.
        /// </summary>
        [JsonIgnore]
        public string QUATEZO_DA
        {
            get
            {
                if (string.IsNullOrEmpty(NumOfDirect)) return null;

                return $"{NumOfDirect ?? ""}";
            }
        }
    }
}
