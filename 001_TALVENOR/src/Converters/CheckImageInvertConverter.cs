using System;
using System.Globalization;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Gives the check mark image for a selected item and no image otherwise. The image is the
    /// inverted (light on dark) check art named "CheckInvert".
    /// </summary>
    public class CheckImageInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool isSelected && isSelected)
            {
                return ImageSource.FromFile("CheckInvert");
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding is one-way; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
