/*
 * Card frame that raises events when its binding context changes and when its select button is
 * clicked; IsAuthorized shows or hides that button.
 */
using TALVENOR.Features.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeEntryFrame : Controls.CardFrame
    {
        public event EventHandler OnDataLoad;
        public event EventHandler SelectedDeadlineTapped;

        public HomeEntryFrame()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs after the base update, so handlers see the new context; event args are null.
            OnDataLoad?.Invoke(this, null);
        }

        public bool IsAuthorized { set => SelectButton.IsVisible = value; }

        void OnLocalEventSelectedCommand()
        {
        }

        void OnEventTapped(object sender, EventArgs e) {}

        void SelectButton_Clicked(object sender, EventArgs e)
        {
            // Passes the button as sender, not this frame.
            SelectedDeadlineTapped?.Invoke(sender, e);
        }
    }
}
