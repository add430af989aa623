using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Converts the deadline type to a visibility flag.
    /// </summary>
    public class DealineTypeVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or non-string values fall through to true, so only the exact, case-sensitive
            // string "C" hides the view.
            var valueString = value as string;
            
            if (valueString == "C")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
