using System;
using System.Globalization;
using TALVENOR.Models;
using Xamarin.Forms;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Picks the icon for an article: "Video" for a video and "News" for a news article. Any other
    /// value gives no image.
    /// </summary>
    public class ArticleTypeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ArticleType articleType)
            {
                switch (articleType)
                {
                    case ArticleType.Video:
                        return ImageSource.FromFile("Video");
                    case ArticleType.News:
                        return ImageSource.FromFile("News");
                }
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
