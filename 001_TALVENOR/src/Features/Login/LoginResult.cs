/*
 * Deserialization wrapper whose JSON "Data" property holds the authentication result.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Login
{
    public class LoginResult
    {
        [JsonPropertyName("Data")]
        public AuthenticationResult AuthResult { get; set; }
    }
}
