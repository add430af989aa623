using System.Text.Json.Serialization;

namespace TALVENOR.Features.Contacts.Models
{
    /// <summary>
    /// One contact person as the contact sections list them. The medical section sends its
    /// address as Email and its role as Description; the page moves them into EmailAddress and
    /// Position before display.
    /// </summary>
    public class Resource
    {
        [JsonPropertyName("Name")]
        public string Name { get; set; }

        [JsonPropertyName("SubTitle")]
        public string SubTitle { get; set; }

        [JsonPropertyName("HeadshotUrl")]
        public string HeadshotUrl { get; set; }

        [JsonPropertyName("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonPropertyName("Email")]
        public string Email { get; set; }

        [JsonPropertyName("EmailAddress")]
        public string EmailAddress { get; set; }

        [JsonPropertyName("Position")]
        public string Position { get; set; }

        [JsonPropertyName("Description")]
        public string Description { get; set; }

        /// <summary>
        /// First description line of the contact frame.
        /// </summary>
        [JsonIgnore]
        public string ResourceDescription => Position;

        /// <summary>
        /// Second description line of the contact frame.
        /// </summary>
        [JsonIgnore]
        public string Description2 => Description;
    }
}
