/*
 * Holds a card's current, new and confirm password entries and validates them on demand.
 * IsValidate shows an error label for each failing field, and typing in that field hides its label
 * again; the confirm entry is not checked here.
 */
namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    using Features.Localization;
    using System.Text.RegularExpressions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordInfoFrame : Controls.CardFrame
    {
        public PasswordInfoFrame()
        {
            InitializeComponent();

            // Label text is set once here; only visibility changes later.
            CurrentPasswordErrorLabel.Text = Localization.Resources.CurrentPasswordEmptyMsg;
            NewPasswordErrorLabel.Text = Localization.Resources.PasswordMsg;
        }

        public string CurrentPassword
        {
            get => CurrentPasswordEntry.Text;
            set => CurrentPasswordEntry.Text = value;
        }

        public string NewPassword
        {
            get => NewPasswordEntry.Text;
            set => NewPasswordEntry.Text = value;
        }

        public string ConfirmNewPassword
        {
            get => ConfirmNewPasswordEntry.Text;
            set => ConfirmNewPasswordEntry.Text = value;
        }

        /// <summary>
        /// Both checks run before any label changes, so every failing field is flagged at once.
        /// </summary>
        public bool IsValidate()
        {
            bool currentPasswordIsSet = !string.IsNullOrEmpty(CurrentPassword);
            bool newPasswordIsValid = IsPasswordFormat(NewPassword);

            if (!currentPasswordIsSet)
                CurrentPasswordErrorLabel.IsVisible = true;

            if (!newPasswordIsValid)
                NewPasswordErrorLabel.IsVisible = true;

            return currentPasswordIsSet && newPasswordIsValid;
        }

        private bool IsPasswordFormat(string inputPassword)
        {
            // Length 8 to 20: a letter or digit first, then 7 to 19 letters, digits or listed
            // symbols, with at least one letter and one digit; "abc12345" passes, "abcdefgh"
            // fails.
            string pattern = "^(?=.*[a-zA-Z])(?=.*\\d)[A-Za-z\\d][A-Za-z\\d!@#$%^&*()_+]{7,19}$";
            Regex reg = new Regex(pattern);

            return !string.IsNullOrEmpty(inputPassword) && reg.IsMatch(inputPassword);
        }

        private void OnNewPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            NewPasswordErrorLabel.IsVisible = false;
        }

        private void OnCurrentPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            CurrentPasswordErrorLabel.IsVisible = false;
        }
    }
}
