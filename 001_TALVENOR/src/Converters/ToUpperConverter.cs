using System;
using System.Globalization;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Shows a text in capitals. Null stays null, so a missing value shows nothing.
    /// </summary>
    public class ToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding is one-way; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
