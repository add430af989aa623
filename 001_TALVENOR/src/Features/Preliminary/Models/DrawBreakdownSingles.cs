/*
 * Singles draw breakdown read from JSON. NumOfDirect goes through IntToStringConverter into a
 * string, while the other counts are nullable longs, so a missing or null count stays null. Flags
 * such as ShowMdBreakdown and IsPastComparable are bools here.
 */
using TALVENOR.Converters;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Preliminary.Models
{
    public class DrawBreakdownSingles
    {
        [JsonPropertyName("NumOfDirect")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string NumOfDirect { get; set; }

        [JsonPropertyName("NumOfQualy")]
        public long? NumOfQualy { get; set; }

        [JsonPropertyName("NumOfWC")]
        public long? NumOfWc { get; set; }

        [JsonPropertyName("NumOfSE")]
        public long? NumOfSe { get; set; }

        [JsonPropertyName("HasItfInfo")]
        public bool HasItfInfo { get; set; }

        [JsonPropertyName("ShowMdBreakdown")]
        public bool ShowMdBreakdown { get; set; }

        [JsonPropertyName("ShowQBreakdown")]
        public bool ShowQBreakdown { get; set; }

        [JsonPropertyName("NumOfQualWC")]
        public long? NumOfQualWc { get; set; }

        [JsonPropertyName("NumOfQuatezoQualSpots")]
        public long? NumOfQuatezoQualSpots { get; set; }

        [JsonPropertyName("IsTour")]
        public bool IsTour { get; set; }

        [JsonPropertyName("IsPastComparable")]
        public bool IsPastComparable { get; set; }

        /// <summary>
        /// Follows the same rule as the doubles type: a null or empty NumOfDirect yields null, and
        /// anything else comes back as the same text, so "32" gives "32".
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
