/*
 * Envelope for a password change; when Content or the whole response is null, MyAccountService
 * reports PasswordResponseStatus.OtherError.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class MAChangePasswordResponse
    {
        [JsonPropertyName("Content")]
        public ChangePasswordResult InfoResult { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
