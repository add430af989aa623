using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.NavBars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePageNavBarTemplate : ContentView
    {
        public HomePageNavBarTemplate()
        {
            // Fails unless GridBaseStyle, QUATEZOOfficialBlue and Transparent resolve as resources.
            InitializeComponent();
        }
    }
}
