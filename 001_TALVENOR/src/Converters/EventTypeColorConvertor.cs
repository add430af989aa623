/*
 * Turns an event-type string into a color from the application's resource dictionary for
 * Xamarin.Forms bindings. Only the forward direction works.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    public class EventTypeColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a string, including null, skips the lookup and gets
            // Color.Black.
            if (value is string eventType)
            {
                switch (eventType)
                {
                    case "250":
                        return Application.Current.Resources["Tour250Color"];
                    case "500":
                        return Application.Current.Resources["Tour500Color"];
                    case "1000":
                        return Application.Current.Resources["Tour1000Color"];
                    // "GS" returns the same grey as the default, so an unknown string such as
                    // "2000" also comes out grey.
                    case "GS":
                        return Application.Current.Resources["QUATEZOGrey"];
                    default:
                        return Application.Current.Resources["QUATEZOGrey"];
                }
            }

            return Color.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that writes a color back to the source throws here.
            throw new NotImplementedException();
        }
    }
}
