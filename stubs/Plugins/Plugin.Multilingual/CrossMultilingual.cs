// Stand-in for Plugin.Multilingual (not served by NuGet here): holds the culture the app chose
// for its texts, the device's culture until the app sets one.
using System.Globalization;

namespace Plugin.Multilingual
{
    public static class CrossMultilingual
    {
        public static Multilingual Current { get; } = new Multilingual();
    }

    public class Multilingual
    {
        public CultureInfo CurrentCultureInfo { get; set; } = CultureInfo.CurrentUICulture;
    }
}
