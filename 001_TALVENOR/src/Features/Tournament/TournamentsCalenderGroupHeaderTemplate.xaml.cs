using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
    /// <summary>
    /// Group header of the tournament lists: the group's key, the week label.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentsCalenderGroupHeaderTemplate : ContentView
    {
        public TournamentsCalenderGroupHeaderTemplate()
        {
            InitializeComponent();
        }
    }
}
