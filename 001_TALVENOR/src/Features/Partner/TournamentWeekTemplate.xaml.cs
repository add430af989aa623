/*
 * Code-behind for a compiled XAML content view; its constructor only loads the view's markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Partner
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentWeekTemplate : ContentView
    {
        public TournamentWeekTemplate()
        {
            InitializeComponent();
        }
    }
}
