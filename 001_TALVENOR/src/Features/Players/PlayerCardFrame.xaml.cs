/*
 * Card view that forwards its select button's click to SelectedPlayerEvent subscribers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Players
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerCardFrame : Controls.CardFrame
    {
        public event EventHandler SelectedPlayerEvent;

        public PlayerCardFrame()
        {
            InitializeComponent();
        }

        void SelectButton_Clicked(object sender, EventArgs e)
        {
            // Passes the button, not this card, as sender; with no subscribers the click is
            // ignored.
            SelectedPlayerEvent?.Invoke(sender, e);
        }
    }
}
