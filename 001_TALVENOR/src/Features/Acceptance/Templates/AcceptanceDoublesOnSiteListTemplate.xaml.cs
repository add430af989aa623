/*
 * Shows a list of doubles-on-site events through a bindable layout and passes item taps on to its
 * host through a public event.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptanceDoublesOnSiteListTemplate : ContentView
    {
        public AcceptanceDoublesOnSiteListTemplate()
        {
            InitializeComponent();
        }

        public List<DoublesOnSiteEvent> DoublesOnSiteAcceptanceList
        {
            // Returns null if the item source is not a List of this type.
            get => DoublesOnSiteLayout.GetValue(BindableLayout.ItemsSourceProperty) as List<DoublesOnSiteEvent>;
            set => DoublesOnSiteLayout.SetValue(BindableLayout.ItemsSourceProperty, value);
        }

        public event EventHandler DoublesOnSiteEventSelectedTapped;

        private void OnEventSelectedTapped(object sender, EventArgs e)
        {
            // Passes on the original sender unchanged, not this view.
            DoublesOnSiteEventSelectedTapped?.Invoke(sender, e);
        }
    }
}
