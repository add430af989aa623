/*
 * A Xamarin.Forms view that shows a photo and its description, and re-raises its cancel, save and
 * choose-photo taps as public events so a parent page can react without touching the XAML.
 */
using System;
using Xamarin.Forms;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    public partial class MyAccountPhotoTemplate : ContentView
    {
        public event EventHandler SaveTapped;

        public event EventHandler CancelTapped;

        public event EventHandler ChoosePhotoTapped;

        public MyAccountPhotoTemplate()
        {
            // This must run before any property is used, because it creates the named elements the
            // properties read and write.
            this.InitializeComponent();
        }

        /// <summary>
        /// Write-only. Setting it to false hides MainGrid.
        /// </summary>
        public bool HasPhotoInfo
        {
            set => this.MainGrid.IsVisible = value;
        }

        public ImageSource ImageSource
        {
            get => this.CachedImage.Source;
            set => this.CachedImage.Source = value;
        }

        public string PhotoDescription
        {
            get => this.PhotoDescriptionLbl.Text;
            set => this.PhotoDescriptionLbl.Text = value;
        }

        private void OnCancelTapped(object sender, EventArgs e)
        {
            // With no subscribers the tap is ignored. Subscribers get the tapped control as
            // sender, not this view.
            this.CancelTapped?.Invoke(sender, e);
        }

        private void OnSaveTapped(object sender, EventArgs e)
        {
            this.SaveTapped?.Invoke(sender, e);
        }

        private void OnChoosePhotoTapped(object sender, EventArgs e)
        {
            this.ChoosePhotoTapped?.Invoke(sender, e);
        }
    }
}
