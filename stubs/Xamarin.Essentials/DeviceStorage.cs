// Stand-in for Xamarin.Essentials (the served 1.8.1 throws on every device call on net10): the
// phone's storage. Settings, secure storage and the versions seen are kept in one JSON file in
// the user's app-data folder, under the app's name, so that they survive a restart. The path is
// worked out on each use, so a changed app-data folder (XDG_CONFIG_HOME) is honoured at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    internal static class DeviceStorage
    {
        static readonly object Gate = new object();

        static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            AppInfo.AppAssembly.GetName().Name, "device.json");

        static Dictionary<string, Dictionary<string, string>> Read(string path)
        {
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path))
                : new Dictionary<string, Dictionary<string, string>>();
        }

        public static string Get(string section, string key)
        {
            lock (Gate)
            {
                return Read(FilePath).TryGetValue(section, out var values) && values.TryGetValue(key, out var value) ? value : null;
            }
        }

        public static void Set(string section, string key, string value)
        {
            lock (Gate)
            {
                var path = FilePath;
                var all = Read(path);
                if (!all.TryGetValue(section, out var values))
                    all[section] = values = new Dictionary<string, string>();
                values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(all, new JsonSerializerOptions { WriteIndented = true }));
            }
        }
    }

    /// <summary>
    /// This stub keeps secure-storage values as plain text in the same JSON file as the
    /// preferences, unlike Xamarin.Essentials, which keeps them in the platform's secure store
    /// (Keychain on iOS, KeyStore on Android).
    /// </summary>
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(DeviceStorage.Get(nameof(SecureStorage), key));
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            DeviceStorage.Set(nameof(SecureStorage), key, value);
            return Task.CompletedTask;
        }
    }

    public static class Preferences
    {
        public static string Get(string key, string defaultValue)
        {
            return DeviceStorage.Get(nameof(Preferences), key) ?? defaultValue;
        }

        public static bool Get(string key, bool defaultValue)
        {
            return bool.TryParse(DeviceStorage.Get(nameof(Preferences), key), out var value) ? value : defaultValue;
        }

        public static int Get(string key, int defaultValue)
        {
            return int.TryParse(DeviceStorage.Get(nameof(Preferences), key), out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            DeviceStorage.Set(nameof(Preferences), key, value);
        }

        public static void Set(string key, bool value)
        {
            DeviceStorage.Set(nameof(Preferences), key, value.ToString());
        }

        public static void Set(string key, int value)
        {
            DeviceStorage.Set(nameof(Preferences), key, value.ToString());
        }
    }

    /// <summary>
    /// Each Track() is one launch: it notes whether any version had been seen before, then
    /// records the current one.
    /// </summary>
    public static class VersionTracking
    {
        const char Separator = '|';

        static bool? _isFirstLaunchEver;

        static string[] VersionsSeen =>
            (DeviceStorage.Get(nameof(VersionTracking), "versions") ?? string.Empty)
                .Split(Separator, StringSplitOptions.RemoveEmptyEntries);

        public static string CurrentVersion => AppInfo.VersionString;

        public static bool IsFirstLaunchEver => _isFirstLaunchEver ?? VersionsSeen.Length == 0;

        public static void Track()
        {
            var seen = VersionsSeen;
            _isFirstLaunchEver = seen.Length == 0;
            if (!seen.Contains(CurrentVersion))
                DeviceStorage.Set(nameof(VersionTracking), "versions", string.Join(Separator, seen.Append(CurrentVersion)));
        }
    }
}
