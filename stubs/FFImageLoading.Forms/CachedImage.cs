// Stand-in for Xamarin.FFImageLoading.Forms (not served by NuGet here): the cached image view
// that the app's XAML uses. It is a Xamarin.Forms Image that also holds the loading options the
// XAML sets; nothing renders images here, so the options are only kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public ImageSource LoadingPlaceholder { get; set; }

        public ImageSource ErrorPlaceholder { get; set; }

        public bool DownsampleToViewSize { get; set; }

        [TypeConverter(typeof(LoadingPriorityConverter))]
        public LoadingPriority LoadingPriority { get; set; }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }

    /// <summary>
    /// A change applied to the loaded picture (rounding, cropping).
    /// </summary>
    public interface ITransformation
    {
    }

    public enum LoadingPriority
    {
        Highest = 2
    }

    /// <summary>
    /// Accepts a priority's name or a number, such as "2147483647" for the highest possible.
    /// </summary>
    public sealed class LoadingPriorityConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            value = value?.Trim();
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                return (LoadingPriority)number;
            return Enum.Parse<LoadingPriority>(value, true);
        }
    }
}
