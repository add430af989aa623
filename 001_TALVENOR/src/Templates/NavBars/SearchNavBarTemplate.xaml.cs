/*
 * Shows an upper-cased localized tournaments title in a resource-defined colour and forwards its
 * tap gesture to subscribers of OnSearchTapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.NavBars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchNavBarTemplate : ContentView
    {
        public SearchNavBarTemplate()
        {
            InitializeComponent();
            TitleLabel.Text = TALVENOR.Features.Localization.Resources.TournamentsTitle.ToUpper();
            // The key must exist and hold a Color, otherwise the lookup or cast throws.
            TitleLabel.TextColor = (Color)Application.Current.Resources["QUATEZOOfficialBlue"];
        }

        public event EventHandler OnSearchTapped;

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Passes the original sender and arguments on; does nothing when no handler is
            // attached.
            OnSearchTapped?.Invoke(sender, e);
        }
    }
}
