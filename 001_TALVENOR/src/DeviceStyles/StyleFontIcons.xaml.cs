/*
 * Resource dictionary whose constructor loads the resources declared in its paired XAML.
 */
using Xamarin.Forms;

namespace TALVENOR.DeviceStyles
{
    public partial class StyleFontIcons : ResourceDictionary
    {
        public StyleFontIcons()
        {
            InitializeComponent();
        }
    }
}
