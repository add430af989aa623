/*
 * Wraps the benefits list under JSON "Content"; the untyped Data member is kept as raw object.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Benefits.Models
{
    public class AllBenefitsResponse
    {
        [JsonPropertyName("Content")]
        public List<AllBenefit> AllBenefitsList { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
