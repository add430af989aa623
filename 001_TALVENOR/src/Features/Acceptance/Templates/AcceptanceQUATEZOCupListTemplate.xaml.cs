/*
 * Xamarin.Forms view that shows a list of documents through a bindable layout, an optional
 * description label, and relays taps on listed items as its own event.
 */
using Xamarin.Forms;
using System;
using TALVENOR.Features.Acceptance.Models;
using System.Collections.Generic;

namespace TALVENOR.Features.Acceptance.Templates
{
    public partial class AcceptanceQUATEZOCupListTemplate : ContentView
    {
        public event EventHandler QUATEZOCupAcceptanceDocumentSelectedTapped;

        public AcceptanceQUATEZOCupListTemplate()
        {
            InitializeComponent();
        }

        public List<QUATEZOCupDocument> QUATEZOCupAcceptanceList
        {
            // Returns null if the items source was never set or isn't a List of
            // QUATEZOCupDocument.
            get => BindableLayout.GetItemsSource(QUATEZOCupLayout) as List<QUATEZOCupDocument>;
            // The getter reads this same items source back, so it only returns a value when a List
            // of QUATEZOCupDocument was assigned here.
            set => BindableLayout.SetItemsSource(QUATEZOCupLayout, value);
        }

        public string QUATEZOCupDescription
        {
            set
            {
                QuatezoCupDescriptionLbl.Text = value;
                // Hides the label for null or empty text so no blank space is left.
                QuatezoCupDescriptionLbl.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        void OnEventSelectedTapped(object sender, EventArgs e)
        {
            // Passes the original sender and args on unchanged, not this view as sender.
            QUATEZOCupAcceptanceDocumentSelectedTapped?.Invoke(sender, e);
        }
    }
}
