/*
 * Envelope for a contact read, using ContactInfo from the prize money feature's models as Content
 * beside an untyped Data value.
 */
using TALVENOR.Features.ProfilePrizeMoney.Models;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class MAContactResponse
    {
        [JsonPropertyName("Content")]
        public ContactInfo ContactInfo { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
