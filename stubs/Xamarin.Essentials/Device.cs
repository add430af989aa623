// Stand-in for Xamarin.Essentials (the served 1.8.1 throws on every device call on net10): what
// the app asks about the phone. It is an Android phone in the light theme, with a 1080 x 2340
// screen, on the internet; the app version is that of the running Xamarin.Forms application.
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum AppTheme
    {
        Light,
        Dark
    }

    public static class AppInfo
    {
        internal static Assembly AppAssembly =>
            Xamarin.Forms.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly();

        public static AppTheme RequestedTheme => AppTheme.Light;

        public static string VersionString => AppAssembly.GetName().Version?.ToString(3) ?? "1.0.0";
    }

    public readonly struct DevicePlatform
    {
        readonly string _name;

        DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString()
        {
            return _name ?? string.Empty;
        }
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string Model => "TALVENOR phone host";
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 2.75);
    }

    public enum NetworkAccess
    {
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    /// <summary>
    /// The phone's clipboard, kept in memory.
    /// </summary>
    public static class Clipboard
    {
        static volatile string _text;

        public static bool HasText => !string.IsNullOrEmpty(_text);

        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync()
        {
            return Task.FromResult(_text);
        }
    }
}
