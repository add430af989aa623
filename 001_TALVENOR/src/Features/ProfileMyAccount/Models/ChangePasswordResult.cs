/*
 * Carries the numeric UpdateResult code that MyAccountService casts to PasswordResponseStatus.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class ChangePasswordResult
    {
        [JsonPropertyName("UpdateResult")]
        public int Result { get; set; }
    }
}
