/*
 * Holds a user's biography fields as exchanged in JSON with the account service, wrapped by
 * MABioResponse on reads and sent as the body of PostBioInfoAsync; each property is bound to its
 * JSON key through JsonPropertyName.
 */
using TALVENOR.Converters;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class BioInfo
    {
        [JsonPropertyName("UserName")]
        public string UserName { get; set; }

        [JsonPropertyName("BirthplaceCity")]
        public string BirthplaceCity { get; set; }

        [JsonPropertyName("BirthplaceCountry")]
        public string BirthplaceCountry { get; set; }

        [JsonPropertyName("Play")]
        public string Play { get; set; }

        [JsonPropertyName("Residence")]
        public string Residence { get; set; }

        /// <summary>
        /// Backhand and Height are read through NullableIntConverter, while Weight below uses the
        /// serializer's default handling for int?.
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Backhand")]
        public int? Backhand { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Height")]
        public int? Height { get; set; }

        [JsonPropertyName("HeightUnits")]
        public string HeightUnits { get; set; }

        [JsonPropertyName("Weight")]
        public int? Weight { get; set; }

        [JsonPropertyName("WeightUnits")]
        public string WeightUnits { get; set; }

        [JsonPropertyName("Education")]
        public string Education { get; set; }

        [JsonPropertyName("SpouseName")]
        public string SpouseName { get; set; }

        /// <summary>
        /// Not nullable, so a payload without this key leaves the value at 0.
        /// </summary>
        [JsonPropertyName("ChildrenNumber")]
        public int ChildrenNumber { get; set; }

        [JsonPropertyName("Coach")]
        public string Coach { get; set; }
    }
}
