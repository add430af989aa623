/*
 * Request body for a password change, carrying the user name, the current password and the new
 * password twice.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class PasswordInfo
    {
        [JsonPropertyName("Username")]
        public string UserName { get; set; }

        [JsonPropertyName("PasswordCurrent")]
        public string CurrentPassword { get; set; }

        [JsonPropertyName("PasswordNew")]
        public string NewPassword { get; set; }

        [JsonPropertyName("PasswordNewConfirm")]
        public string NewConfirmPassword { get; set; }

        /// <summary>
        /// Left out of the JSON; true when both new passwords compare equal under String.Compare's
        /// culture-sensitive rules, and also when both are null.
        /// </summary>
        [JsonIgnore]
        public bool IsMatchPassword => 
            String.Compare(NewPassword, NewConfirmPassword) == 0;
    }
}
