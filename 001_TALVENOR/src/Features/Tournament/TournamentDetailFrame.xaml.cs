/*
 * A card view whose click handler re-raises the click as OnDetailSheetTapped, so a containing page
 * can respond.
 */
using System;
using TALVENOR.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentDetailFrame : CardFrame
    {
        public TournamentDetailFrame()
        {
            InitializeComponent();
        }

        public event EventHandler OnDetailSheetTapped;

        private void DetailSheetButton_Clicked(object sender, EventArgs e)
        {
            // Passes the original sender and arguments through, and does nothing when no handler
            // is subscribed.
            OnDetailSheetTapped?.Invoke(sender, e);
        }
    }
}
