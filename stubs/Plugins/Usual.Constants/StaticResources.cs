// Stand-in for the Usual.Constants library (not served by NuGet here): resource keys of the
// app's theme dictionaries (DeviceStyles/LightTheme.xaml and DarkTheme.xaml).
namespace Usual.Constants
{
    public static class StaticResources
    {
        public const string PrimaryTextColor = "PrimaryTextColor";

        public const string SecondaryTextColor = "SecondaryTextColor";
    }
}
