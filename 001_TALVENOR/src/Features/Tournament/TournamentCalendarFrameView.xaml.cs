/*
 * A card frame that re-raises its detail sheet button's click as a public event, passing the
 * button's sender and arguments through unchanged.
 */
using TALVENOR.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
	public partial class TournamentCalendarFrame : CardFrame
	{
        public TournamentCalendarFrame()
        {
            InitializeComponent();
        }
        public event EventHandler OnDetailSheetTappped;

        private void DetailSheetButton_Clicked(object sender, EventArgs e)
        {
            // If no handler is subscribed, the click is silently ignored.
            OnDetailSheetTappped?.Invoke(sender,e);
        }
    }
}
