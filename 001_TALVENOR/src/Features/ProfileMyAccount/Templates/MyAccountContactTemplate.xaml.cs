/*
 * A contact-details view with email, phone and mailing-address sections and Save and Cancel
 * buttons. Nearly every property forwards to one of three child frames, so the data lives in those
 * frames and not on this view. InitAddress gives the address fields their rules, which IsValidate
 * runs and ValidateAll combines with the phone and email frames' own checks. Button clicks are
 * re-raised as CancelTapped and SubmitTapped for the hosting page.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountContactTemplate : ContentView
    {
        public MyAccountContactTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This property can only be set. It shows or hides the buttons, the email and phone frames
        /// with their labels, and the address frame with its label, all at once. The description
        /// label is not affected.
        /// </summary>
        public bool HasContactInfo
        {
            set
            {
                SaveBtn.IsVisible = value;
                CancelBtn.IsVisible = value;
                EmailInfoFrame.IsVisible = value;
                EmailTextLbl.IsVisible = value;
                PhoneInfoFrame.IsVisible = value;
                PhoneTextLbl.IsVisible = value;
                ProfileAddressFrame.IsVisible = MailingAddressTextLbl.IsVisible = value;

            }
        }

        public string Description
        {
            set
            {
                DescriptionLbl.Text = value;
            }
            get { return DescriptionLbl.Text; }
        }

        /// <summary>
        /// Each address property reads and writes the address frame directly, and nothing is stored
        /// on this view.
        /// </summary>
        public ValidatableObject<string> City
        {
            get { return ProfileAddressFrame.City; }
            set { ProfileAddressFrame.City = value; }
        }
        public ValidatableObject<string> State
        {
            get { return ProfileAddressFrame.State; }
            set { ProfileAddressFrame.State = value; }
        }
        public ValidatableObject<string> Street1
        {
            get { return ProfileAddressFrame.StreetOne; }
            set { ProfileAddressFrame.StreetOne = value; }
        }
        public ValidatableObject<string> Street2
        {
            get { return ProfileAddressFrame.StreetTwo; }
            set { ProfileAddressFrame.StreetTwo = value; }
        }
        public ValidatableObject<string> ZipCode { get { return ProfileAddressFrame.ZipCode; } set { ProfileAddressFrame.ZipCode = value; } }
        public ValidatableObject<QUATEZOCheckMenuItem> Country { get { return ProfileAddressFrame.Country; } set { ProfileAddressFrame.Country = value; } }
        public ObservableRangeCollection<QUATEZOCheckMenuItem> CountryItems { get { return ProfileAddressFrame.CountryItems; } set { ProfileAddressFrame.CountryItems = value; } }

        public string PrimaryEmail { get { return EmailInfoFrame.PrimaryEmail; } set { EmailInfoFrame.PrimaryEmail = value; } }
        public string SecondaryEmail { get { return EmailInfoFrame.SecondaryEmail; } set { EmailInfoFrame.SecondaryEmail = value; } }
        public string AgentEmail { get { return EmailInfoFrame.AgentEmail; } set { EmailInfoFrame.AgentEmail = value; } }

        public string Phone1 { get { return PhoneInfoFrame.Phone1; } set { PhoneInfoFrame.Phone1 = value; } }
        public string Phone2 { get { return PhoneInfoFrame.Phone2; } set { PhoneInfoFrame.Phone2 = value; } }

        public event EventHandler CancelTapped;
        public event EventHandler SubmitTapped;

        /// <summary>
        /// The button is passed on as the sender, not this view. If nothing is subscribed, the
        /// null-conditional call does nothing.
        /// </summary>
        void OnCancelClicked(object sender, EventArgs e)
        {
            CancelTapped?.Invoke(sender, e);
        }
        void OnSubmitClicked(object sender, EventArgs e)
        {
            SubmitTapped?.Invoke(sender, e);
        }

        public void InitAddress()
        {
            // Each field gets a new object handed to the address frame, which replaces any earlier
            // value and rules. Only Street1, City and Country get rules, so Street2, State and
            // ZipCode always pass.
            Street1 = new ValidatableObject<string>();
            Street1.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Localization.Resources.Street1EmptyMsg });

            Street2 = new ValidatableObject<string>();

            City = new ValidatableObject<string>();
            City.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Localization.Resources.CityEmptyMsg });

            State = new ValidatableObject<string>();

            ZipCode = new ValidatableObject<string>();

            Country = new ValidatableObject<QUATEZOCheckMenuItem>();
            Country.Validations.Add(new ActionValidationRule<QUATEZOCheckMenuItem>(IsNullCountry, Localization.Resources.CountryEmptyMsg));

        }
        public bool IsValidate()
        {
            // Every Validate call runs before the results are combined. Putting them in one &&
            // expression would short-circuit and skip the later fields once one of them fails.
            bool isStreet1Valid = Street1.Validate();
            bool isCityValid = City.Validate();
            bool isCountryValid = Country.Validate();


            return isStreet1Valid && isCityValid && isCountryValid;
        }
        /// <summary>
        /// Returns true only for a non-null item whose Id is not -1. For example, no selection or
        /// an item with Id -1 both give false. Country's rule is built from this predicate.
        /// </summary>
        public static bool IsNullCountry(QUATEZOCheckMenuItem selectedCountry)
        {
            return selectedCountry != null && selectedCountry.Id != -1;
        }

        public bool ValidateAll()
        {
            // All three checks run before the AND, so the phone and email sections are still
            // checked when the address fails.
            var isValid = IsValidate();
            var isValidPhone = PhoneInfoFrame.IsValidate();
            var isValidEmail = EmailInfoFrame.IsValidate();

            return isValid && isValidPhone && isValidEmail;
        }

    }
}
