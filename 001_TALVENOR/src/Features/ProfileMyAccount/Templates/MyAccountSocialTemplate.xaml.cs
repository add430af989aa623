/*
 * Shows and edits four social link fields by passing each property straight through to the
 * SocialFrame control, and forwards cancel and save button taps to its own events so the hosting
 * page can react.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    public partial class MyAccountSocialTemplate : ContentView
    {
        public MyAccountSocialTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: one chained assignment gives the frame and both buttons the same visibility.
        /// </summary>
        public bool HasSocialInfo
        {
            set
                => CancelBtn.IsVisible
                    = SaveBtn.IsVisible
                        = SocialFrame.IsVisible = value;
        }

        public string Facebook
        {
            get => SocialFrame.Facebook;
            set => SocialFrame.Facebook = value;
        }

        public string Twitter
        {
            get => SocialFrame.Twitter;
            set => SocialFrame.Twitter = value;
        }

        public string Instagram
        {
            get => SocialFrame.Instagram;
            set => SocialFrame.Instagram = value;
        }

        public string Website
        {
            get => SocialFrame.Website;
            set => SocialFrame.Website = value;
        }

        public event EventHandler SocialCancelTapped;
        public event EventHandler SocialSaveTapped;

        /// <summary>
        /// Passes on the tapped button as sender, not this view; does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnCancelTapped(object sender, EventArgs e)
        {
            SocialCancelTapped?.Invoke(sender, e);
        }

        private void OnSaveTapped(object sender, EventArgs e)
        {
            SocialSaveTapped?.Invoke(sender, e);
        }
    }
}
