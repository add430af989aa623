namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Represents Register Device.
    /// </summary>
    public class RegisterDevice
    {
        /// <summary>
        /// Gets or sets the Device model.
        /// </summary>
        [JsonPropertyName("Data")]
        public Device Device { get; set; }
    }

    /// <summary>
    /// Represents Ping One Device Info.
    /// </summary>
    public class PingOneDeviceInfo
    {
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        [JsonPropertyName("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the PingOne UserId.
        /// </summary>
        [JsonPropertyName("PingOneUserId")]
        public string PingOneUserId { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [JsonPropertyName("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        [JsonPropertyName("PhoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the device Id.
        /// </summary>
        [JsonPropertyName("DeviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// Represents Registered Device.
    /// </summary>
    public class RegisteredDevicesResponse
    {
        /// <summary>
        /// Gets or sets the Device model.
        /// </summary>
        [JsonPropertyName("Data")]
        public RegisteredDevices RegisteredDevices { get; set; }
    }

    /// <summary>
    /// Represents Ping One Devices.
    /// </summary>
    public class RegisteredDevices
    {
        /// <summary>
        /// Gets or sets the devices.
        /// </summary>
        [JsonPropertyName("_embedded")]
        public PingOneDevices PingOneDevices { get; set; }
    }

    /// <summary>
    /// Represents Ping One Devices.
    /// </summary>
    public class PingOneDevices
    {
        /// <summary>
        /// Gets or sets the devices.
        /// </summary>
        [JsonPropertyName("devices")]
        public System.Collections.Generic.List<Device> Devices { get; set; }
    }

    /// <summary>
    /// Represents Device.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Gets or sets the device Id.
        /// </summary>
        [JsonPropertyName("id")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [JsonPropertyName("type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [JsonPropertyName("status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        [JsonPropertyName("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the device text.
        /// </summary>
        [JsonPropertyName("DeviceText")]
        public string DeviceText { get; set; }
    }
}
