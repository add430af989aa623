/*
 * An Entry that takes its placeholder and text colors from application resources when it is built.
 */
using Usual.Constants;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class LineEntry : Entry
    {
        public LineEntry()
            : base()
        {
            // Needs Application.Current to be set and both keys to hold Color values, or
            // construction throws.
            PlaceholderColor = (Color)Application.Current.Resources[StaticResources.SecondaryTextColor];
            TextColor = (Color)Application.Current.Resources[StaticResources.PrimaryTextColor];
        }
    }
}
