using System;
using System.Globalization;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// True when the value has text, so a view bound to it shows only when there is something to
    /// show. Null and empty give false.
    /// </summary>
    public class StringNullOrEmptyBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding is one-way; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
