/*
 * Data shape for a player's contact details as exchanged in JSON, carried inside PMBankDetails
 * next to the financial data. Every property maps to a JSON key spelled the same as the property.
 * The key string, not the property name, is what binds, so changing a key breaks reading and
 * writing that field.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class ContactInfo
    {
        [JsonPropertyName("UserName")]
        public string UserName { get; set; }

        [JsonPropertyName("UserId")]
        public string UserId { get; set; }

        [JsonPropertyName("PingOneUserId")]
        public string PingOneUserId { get; set; }

        /// <summary>
        /// Two separate MFA switches are kept, one named global and one per player. A key absent
        /// from the payload leaves its flag at false.
        /// </summary>
        [JsonPropertyName("EnableMfaGlobal")]
        public bool EnableMfaGlobal { get; set; }

        [JsonPropertyName("EnableMfaPlayer")]
        public bool EnableMfaPlayer { get; set; }

        [JsonPropertyName("Description")]
        public string Description { get; set; }

        [JsonPropertyName("Street1")]
        public string Street1 { get; set; }

        [JsonPropertyName("Street2")]
        public string Street2 { get; set; }

        [JsonPropertyName("City")]
        public string City { get; set; }

        [JsonPropertyName("StateProvince")]
        public string StateProvince { get; set; }

        [JsonPropertyName("ZipCode")]
        public string ZipCode { get; set; }

        [JsonPropertyName("Country")]
        public string Country { get; set; }

        /// <summary>
        /// Phone1 to Phone4 and the email fields are plain strings with no format checks in this
        /// type.
        /// </summary>
        [JsonPropertyName("Phone1")]
        public string Phone1 { get; set; }

        [JsonPropertyName("Phone2")]
        public string Phone2 { get; set; }

        [JsonPropertyName("Phone3")]
        public string Phone3 { get; set; }

        [JsonPropertyName("Phone4")]
        public string Phone4 { get; set; }

        [JsonPropertyName("EmailPersonalPrimary")]
        public string EmailPersonalPrimary { get; set; }

        [JsonPropertyName("EmailPersonalSecondary")]
        public string EmailPersonalSecondary { get; set; }

        [JsonPropertyName("EmailAgent")]
        public string EmailAgent { get; set; }
    }
}
