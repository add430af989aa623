using System;
using System.Globalization;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Flips a bool both ways. A value that is not a bool, such as null, counts as false and
    /// gives true.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}
