using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.DeviceStyles
{
    public partial class AppStyles : ResourceDictionary
    {
        public AppStyles()
        {
            // Loads the styles from the paired XAML; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
