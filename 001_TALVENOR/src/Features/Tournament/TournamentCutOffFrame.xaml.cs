/*
 * A CardFrame subclass whose content comes entirely from its XAML, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TALVENOR.Controls;
using TALVENOR.Features.Localization;

namespace TALVENOR.Features.Tournament
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentCutOffFrame : CardFrame
    {
        public TournamentCutOffFrame()
        {
            // Loads the XAML-declared children; without this call the frame shows nothing.
            InitializeComponent();
        }
    }
}
