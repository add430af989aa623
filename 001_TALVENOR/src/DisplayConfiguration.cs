/*
 * Picks the resource dictionaries to install from the device theme and records that choice in
 * AppConfigStore.PreferredTheme. GetColoredEventTypeImg here and the web view styling read that
 * setting later, so LoadStyles must run after Application.Current exists and before those readers.
 */
using TALVENOR.DeviceStyles;
using TALVENOR.DeviceStyles.Models;
using TALVENOR.Features.Config;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR
{
    public static class DisplayConfiguration
    {
        public static void LoadStyles()
        {
            // Any theme other than Light or Dark falls back to the light dictionaries. Each call
            // appends dictionaries again and does not replace ones added earlier.
            switch (AppInfo.RequestedTheme)
            {
                case AppTheme.Light:
                    AppConfigStore.PreferredTheme = PreferredTheme.Light;
                    Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                    break;
                case AppTheme.Dark:
                    AppConfigStore.PreferredTheme = PreferredTheme.Dark;
                    Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                    break;
                default:
                    AppConfigStore.PreferredTheme = PreferredTheme.Light;
                    Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                    break;
            }

            Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Add(new StyleFontIcons());
            Xamarin.Forms.Application.Current.Resources.MergedDictionaries.Add(new AppStyles());
        }

        /// <summary>
        /// Builds an image resource name from the event type and the stored theme. In light, "GS2"
        /// gives "EventGS2" and "XY" gives "EventXYStacked". In dark, "UC1" gives
        /// "EventUC1StackedWhite" and "XY" gives "EventXYwhite". A null eventType throws at
        /// Contains.
        /// </summary>
        public static string GetColoredEventTypeImg(string eventType)
        {
            if (AppConfigStore.PreferredTheme == PreferredTheme.Light)
            {
                if (eventType.Contains("GS") || eventType.Contains("CH"))
                {
                    return $"Event{eventType}";
                }
                else
                {
                    return $"Event{eventType}Stacked";
                }
            }
            else
            {
                if (eventType.Contains("UC"))
                {
                    return $"Event{eventType}StackedWhite";
                }
                else
                {
                    return $"Event{eventType}white";
                }
            }
        }
    }
}
