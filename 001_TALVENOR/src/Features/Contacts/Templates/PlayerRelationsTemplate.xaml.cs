using System;
using System.Collections.Generic;
using TALVENOR.Features.Contacts.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Contacts.Templates
{
    /// <summary>
    /// The player relations contacts, each with call and email buttons.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerRelationsTemplate : ContentView
    {
        public event EventHandler OnCalltapped;
        public event EventHandler OnEmailtapped;

        public PlayerRelationsTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; assign a new list to refresh.
        /// </summary>
        public List<Resource> Contacts { set => BindableLayout.SetItemsSource(ContactsList, value); }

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
