/*
 * Xamarin.Forms view whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Preliminary.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryDataView : ContentView
    {
        public PreliminaryDataView()
        {
            // Builds the controls declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
