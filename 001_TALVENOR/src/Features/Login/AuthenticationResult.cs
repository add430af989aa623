/*
 * Holds the token response of a login as read by System.Text.Json. Each property is bound to its
 * JSON key by JsonPropertyName, and custom converters read the expires_in value into a string and
 * the .issued and .expires values into DateTime.
 */
using System;
using System.Text.Json.Serialization;
using TALVENOR.Converters;

namespace TALVENOR.Features.Login
{
    public class AuthenticationResult
    {
        [JsonPropertyName("access_token")]
        public string AccessToken { get; set; }

        [JsonPropertyName("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// The converter lets expires_in be stored as a string, so a value of 3600 becomes "3600".
        /// </summary>
        [JsonPropertyName("expires_in")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string ExpiresIn { get; set; }

        [JsonPropertyName("refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// This key contains a colon, so it binds only through this explicit name.
        /// </summary>
        [JsonPropertyName("as:client_id")]
        public string ClientId { get; set; }

        [JsonPropertyName("userName")]
        public string UserName { get; set; }

        [JsonPropertyName(".issued")]
        [JsonConverter(typeof(DateTimeConverterForCustomStandardFormatR))]
        public DateTime Issued { get; set; }

        [JsonPropertyName(".expires")]
        [JsonConverter(typeof(DateTimeConverterForCustomStandardFormatR))]
        public DateTime Expires { get; set; }
    }
}
