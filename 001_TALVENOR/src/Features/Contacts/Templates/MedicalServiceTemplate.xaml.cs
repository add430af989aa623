using System;
using System.Collections.Generic;
using TALVENOR.Features.Contacts.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Contacts.Templates
{
    /// <summary>
    /// The medical services text (HTML) and their contacts, each with call and email buttons.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalServiceTemplate : ContentView
    {
        public event EventHandler OnCalltapped;
        public event EventHandler OnEmailtapped;

        public MedicalServiceTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; assign a new list to refresh.
        /// </summary>
        public List<Resource> MedicalServiceContacts { set => BindableLayout.SetItemsSource(MedicalServiceContactsList, value); }

        public void WebViewContent(HtmlWebViewSource htmlSource)
        {
            MedicalServiceWebView.Source = htmlSource;
        }

        void QUATEZOContactFrame_OnCallButtonClicked(object sender, EventArgs e)
        {
            // The sender is the tapped button, whose BindingContext is the contact.
            OnCalltapped?.Invoke(sender, e);
        }

        void QUATEZOContactFrame_OnEmailButtonClicked(object sender, EventArgs e)
        {
            OnEmailtapped?.Invoke(sender, e);
        }
    }
}
