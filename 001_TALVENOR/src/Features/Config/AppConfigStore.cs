using TALVENOR.DeviceStyles.Models;
using Xamarin.Essentials;

namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Values kept on the device between launches, in the app's preferences.
    /// </summary>
    public static class AppConfigStore
    {
        public static PreferredTheme PreferredTheme
        {
            get => (PreferredTheme)Preferences.Get(nameof(PreferredTheme), (int)PreferredTheme.SystemDefault);
            set => Preferences.Set(nameof(PreferredTheme), (int)value);
        }

        /// <summary>
        /// The time after which a backgrounded session must sign in again.
        /// </summary>
        public static string BackgroundedTime
        {
            get => Preferences.Get(nameof(BackgroundedTime), string.Empty);
            set => Preferences.Set(nameof(BackgroundedTime), value);
        }

        public static string ClientIpAddress
        {
            get => Preferences.Get(nameof(ClientIpAddress), string.Empty);
            set => Preferences.Set(nameof(ClientIpAddress), value);
        }

        /// <summary>
        /// The app version whose optional update was already offered.
        /// </summary>
        public static string VersionForUpdate
        {
            get => Preferences.Get(nameof(VersionForUpdate), string.Empty);
            set => Preferences.Set(nameof(VersionForUpdate), value);
        }

        public static bool EnabledMFA
        {
            get => Preferences.Get(nameof(EnabledMFA), false);
            set => Preferences.Set(nameof(EnabledMFA), value);
        }

        public static string LoggedInUserName
        {
            get => Preferences.Get(nameof(LoggedInUserName), string.Empty);
            set => Preferences.Set(nameof(LoggedInUserName), value);
        }

        /// <summary>
        /// When the protected ranking request was sent.
        /// </summary>
        public static string PRAppliedDate
        {
            get => Preferences.Get(nameof(PRAppliedDate), string.Empty);
            set => Preferences.Set(nameof(PRAppliedDate), value);
        }

        public static string PingOneUserID
        {
            get => Preferences.Get(nameof(PingOneUserID), string.Empty);
            set => Preferences.Set(nameof(PingOneUserID), value);
        }

        public static string PlayerId
        {
            get => Preferences.Get(nameof(PlayerId), string.Empty);
            set => Preferences.Set(nameof(PlayerId), value);
        }
    }
}
