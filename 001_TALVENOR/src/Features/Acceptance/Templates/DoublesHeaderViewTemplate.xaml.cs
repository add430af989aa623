/*
 * Code-behind for a Grid whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoublesHeaderViewTemplate:Grid
    {
        public DoublesHeaderViewTemplate()
        {
            // Builds the child views declared in the XAML; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
