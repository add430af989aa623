using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.DeviceStyles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppStyles : ResourceDictionary
    {
        public AppStyles()
        {
            // Loads the styles from the paired XAML; without it the dictionary stays empty.
            // Loads the entries from the paired XAML; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
