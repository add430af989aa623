/*
 * Holds one team member's data as read from JSON, mapping wire names such as FullName and
 * PhotoBase64 onto differently named properties. A computed property turns the stored Base64 photo
 * into a Xamarin.Forms image source for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Profile
{
    public class TeamMemberInfo
    {
        [JsonPropertyName("RequestId")]
        public string Id { get; set; }
        [JsonPropertyName("Email")]
        public string Email { get; set; }
        [JsonPropertyName("PhotoBase64")]
        public string ImageBase64String { get; set; }
        [JsonPropertyName("FullName")]
        public string Name { get; set; }
        [JsonPropertyName("Role")]
        public string Role { get; set; }
        [JsonPropertyName("RoleId")]
        public string RoleId { get; set; }
        /// <summary>
        /// The converter reads and writes these permissions as enum names rather than numbers;
        /// being nullable, a missing field stays null.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        [JsonPropertyName("PermissionsManageMyEntries")]
        public PermissionStatus? CanManagerMyEntries { get; set; }
        [JsonConverter(typeof(JsonStringEnumConverter))]
        [JsonPropertyName("PermissionsManageMyProfile")]
        public PermissionStatus? CanManageMyProfile { get; set; }
        [JsonConverter(typeof(JsonStringEnumConverter))]
        [JsonPropertyName("PermissionsManageMyBankDetails")]
        public PermissionStatus? CanManageMyBankDetails { get; set; }
        [JsonPropertyName("PermissionIds")]
        public List<string> PermissionIds { get; set; }

        /// <summary>
        /// Excluded from JSON so serializing a member never emits the derived image.
        /// </summary>
        [JsonIgnore]
        public ImageSource MemberImageSource
        {
            get
            {
                // Null or empty photo data falls back to an embedded resource image.
                if (string.IsNullOrEmpty(ImageBase64String))
                {
                    return ImageSource.FromResource("missing");
                }
                else
                {
                    // Decoding runs inside the stream factory, so malformed Base64 throws only
                    // when the stream is opened, not here.
                    return ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(ImageBase64String)));
                }
            }
        }
    }
}
