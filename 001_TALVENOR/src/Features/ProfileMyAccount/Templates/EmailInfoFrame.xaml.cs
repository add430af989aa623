/*
 * Holds a card with primary, secondary and agent email entries and exposes their text through
 * pass-through properties. A caller runs IsValidate to flag bad fields with localized error
 * labels; editing a field then hides only that field's label.
 */
using TALVENOR.Controls;
using TALVENOR.Extensions;
using TALVENOR.Features.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailInfoFrame : CardFrame {
        public EmailInfoFrame() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the entry's Text directly, with no backing field, so the value is
        /// whatever the entry currently shows.
        /// </summary>
        public string PrimaryEmail { 
            get {
                return PrimaryEmailEntry.Text;
            }
            set {
                PrimaryEmailEntry.Text = value;
            }
        }
        public string SecondaryEmail { 
            get {
                return SecondaryEmailEntry.Text;
            }
            set {
                SecondaryEmailEntry.Text = value;
            }
        }
        public string AgentEmail { 
            get {
                return AgentEmailEntry.Text;
            }
            set {
                AgentEmailEntry.Text = value;
            }
        }

        /// <summary>
        /// Runs every check without stopping early, so one call can flag several fields. For
        /// example, an empty primary and a bad secondary show both labels and return false. It
        /// never hides labels itself.
        /// </summary>
        public bool IsValidate() {
            bool isPrimaryEmail = !string.IsNullOrEmpty(PrimaryEmail);
            bool isValidPrimaryEmail = PrimaryEmail.IsEmailValid();
            bool isValidSecondaryEmail = SecondaryEmail.IsEmailValid();
            bool isValidAgentEmail = AgentEmail.IsEmailValid();
            bool validate = true;

            // Only the primary field has a separate empty check, which gives it a distinct
            // message. The format message is shown only when the field is not empty.
            if (!isPrimaryEmail) {
                PrimaryEmailErrorLabel.Text = Localization.Resources.EmailEmptyMsg;
                PrimaryEmailErrorLabel.IsVisible = true;
                validate = false;
            }
            else if (!isValidPrimaryEmail) {
                PrimaryEmailErrorLabel.Text = Localization.Resources.EmailAddressMsg;
                PrimaryEmailErrorLabel.IsVisible = true;
                validate = false;
            }


            // There is no empty check for the secondary and agent fields, so whether a blank value
            // passes rests on IsEmailValid.
            if (!isValidSecondaryEmail) {
                SecondaryEmailErrorLbl.Text = Localization.Resources.EmailAddressMsg;
                SecondaryEmailErrorLbl.IsVisible = true;
                validate = false;
            }
            if (!isValidAgentEmail) {
                AgentEmailErrorLbl.Text = Localization.Resources.EmailAddressMsg;
                AgentEmailErrorLbl.IsVisible = true;
                validate = false;
            }

            return validate;
        }

        /// <summary>
        /// Each handler hides only its own field's label and does not validate again.
        /// </summary>
        void OnPrimaryEmailTextChanged(object sender, TextChangedEventArgs e) {
            PrimaryEmailErrorLabel.IsVisible = false;
        }

        void OnSecondaryEmailTextChanged(object sender, TextChangedEventArgs e) {
            SecondaryEmailErrorLbl.IsVisible = false;
        }

        void OnAgentEmailTextChanged(object sender, TextChangedEventArgs e) {
            AgentEmailErrorLbl.IsVisible = false;
        }
    }
}
