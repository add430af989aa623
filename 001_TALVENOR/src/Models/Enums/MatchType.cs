/*
 * JsonStringEnumConverter writes member names such as Singles; the lowercase StringValue codes
 * exist only on Singles and Doubles.
 */
using System.Text.Json.Serialization;
using TALVENOR.Utils;

namespace TALVENOR.Models.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum MatchType
    {
        [StringValue("singles")]
        Singles,
        [StringValue("doubles")]
        Doubles,
        MixedDoubles,
        DoublesOnSite
    }
}
