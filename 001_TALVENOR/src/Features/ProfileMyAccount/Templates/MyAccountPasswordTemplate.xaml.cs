/*
 * A content view that wraps a child control, PasswordFrame, passing its current, new and
 * confirmation password strings and its validity check through to callers. Cancel and save taps
 * are re-raised as this view's own events.
 */
using System;
using TALVENOR.Features.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPasswordTemplate : ContentView
    {
        public MyAccountPasswordTemplate()
        {
            // InitializeComponent must run first so that PasswordFrame exists before any property
            // below reads or writes it.
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is stored here; each accessor goes straight to PasswordFrame.
        /// </summary>
        public string CurrentPassword
        {
            get
            {
                return PasswordFrame.CurrentPassword;
            }
            set
            {
                PasswordFrame.CurrentPassword = value;
            }
        }

        public string NewPassword
        {
            get
            {
                return PasswordFrame.NewPassword;
            }
            set
            {
                PasswordFrame.NewPassword = value;
            }
        }

        public string ConfirmNewPassword
        {
            get
            {
                return PasswordFrame.ConfirmNewPassword;
            }

            set
            {
                PasswordFrame.ConfirmNewPassword = value;
            }
        }

        /// <summary>
        /// Calls IsValidate on every read, so the result is never cached.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return PasswordFrame.IsValidate();
            }
        }

        public event EventHandler PasswordCancelTapped;
        public event EventHandler PasswordSaveTapped;

        void OnPasswordCancelTapped(object sender, EventArgs e)
        {
            // With no subscribers the tap is dropped; the original sender is passed on, not this
            // view.
            PasswordCancelTapped?.Invoke(sender, e);
        }

        void OnPasswordSaveTapped(object sender, EventArgs e)
        {
            PasswordSaveTapped?.Invoke(sender, e);
        }
    }
}
