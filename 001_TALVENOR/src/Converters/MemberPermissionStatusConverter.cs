using System;
using System.Globalization;
using TALVENOR.Features.Profile;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Shows a team member's permission: the alert image while it is pending, the check image for
    /// any other status, and no image when the permission was not sent (null).
    /// </summary>
    public class MemberPermissionStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PermissionStatus status)
            {
                return ImageSource.FromFile(status == PermissionStatus.Pending ? "AlertIcon" : "CircleCheck");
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
