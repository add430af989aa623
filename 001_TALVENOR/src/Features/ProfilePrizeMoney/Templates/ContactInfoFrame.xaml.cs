/*
 * Backs a contact-details card in which the email and mobile entries are each mirrored into a
 * validating wrapper, while the home and fax numbers are read and written directly on their
 * entries. Typing into either validated entry hides its error label and copies the new text into
 * that wrapper's Value. The owner later calls SetMobileErrorMessage or SetEmailErrorMessage to
 * show the wrapper's message whenever it reports itself invalid.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Framework.Validations;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class ContactInfoFrame : TALVENOR.Controls.CardFrame
    {
        public ValidatableObject<string> _primaryEmail;
        public ValidatableObject<string> _mobileNumber;

        public ContactInfoFrame()
        {


            InitializeComponent();

            // The mobile number only has to be non-empty; no format rule is attached to it.
            MobileNumber = new ValidatableObject<string>();
            MobileNumber.Validations.Add(new IsNotNullOrEmptyRule() { ValidationMessage = Localization.Resources.MobileNumberEmptyMsg });

            PrimaryEmail = new ValidatableObject<string>();
            // Email gets two rules, one for format and one for non-empty, each with its own
            // localized message.
            PrimaryEmail.Validations.Add(new EmailRule() { ValidationMessage = Localization.Resources.EmailAddressMsg });
            PrimaryEmail.Validations.Add(new IsNotNullOrEmptyRule() { ValidationMessage = Localization.Resources.EmailEmptyMsg });
        }


        public ValidatableObject<string> PrimaryEmail
        {
            get => _primaryEmail;
            set
            {
                _primaryEmail = value;

            }
        }


        public ValidatableObject<string> MobileNumber
        {
            get => _mobileNumber;
            set
            {
                _mobileNumber = value;

            }
        }

        /// <summary>
        /// Home and fax numbers pass straight through to their entries and carry no validation.
        /// </summary>
        public string HomeNumber
        {
            get => HomeNumberName.Text;
            set => HomeNumberName.Text = value;
        }
        public string FaxNumber
        {
            get => FaxNumberName.Text;
            set => FaxNumberName.Text = value;
        }


        /// <summary>
        /// This is the raw entry text; the validated copy lives in MobileNumber.Value, which the
        /// text-changed handler keeps in step.
        /// </summary>
        public string MobileNumberValue
        {
            get => MobileNumberName.Text;
            set => MobileNumberName.Text = value;
        }


        public string PrimaryEmailValue
        {
            get => EmailPersonalPrimaryName.Text;
            set => EmailPersonalPrimaryName.Text = value;
        }
        #region Event Handlers
        private void MobileNumberName_TextChanged(System.Object sender, TextChangedEventArgs e)
        {
            // Hiding the label on every keystroke clears a stale error until the next explicit
            // check.
            MobileNumberErrorLabel.IsVisible = false;
            _mobileNumber.Value = e.NewTextValue;
        }

        private void EmailPersonalPrimaryName_TextChanged(System.Object sender, TextChangedEventArgs e)
        {
            PrimaryEmailErrorLabel.IsVisible = false;
            _primaryEmail.Value = e.NewTextValue;
        }

        #endregion
        internal void SetMobileErrorMessage()
        {
            // Shows the wrapper's current message, and makes the label visible only while the
            // wrapper reports itself invalid.
            MobileNumberErrorLabel.Text = _mobileNumber.ErrorMessage;
            MobileNumberErrorLabel.IsVisible = !_mobileNumber.IsValid;
        }
        internal void SetEmailErrorMessage()
        {
            PrimaryEmailErrorLabel.Text = _primaryEmail.ErrorMessage;
            PrimaryEmailErrorLabel.IsVisible = !_primaryEmail.IsValid;

        }
    }


}
