/*
 * Code-behind for a ContentView whose layout is declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Preliminary.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryListHeaderTemplate : ContentView
    {
        public PreliminaryListHeaderTemplate()
        {
            // Builds the XAML-declared child elements; without this call the view has no content.
            InitializeComponent();
        }
    }
}
