/*
 * Grid-based code-behind whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.NavBars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolidColorNavBarTemplate : Grid
    {
        public SolidColorNavBarTemplate()
        {
            // Builds the XAML-defined children; they don't exist until this runs.
            InitializeComponent();
        }
    }
}
