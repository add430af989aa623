/*
 * Card that collects a passport's city, number, issue date and expiry date, and mirrors the two
 * typed text fields into validatable values. Each edit copies the new text into its value and
 * hides that field's error label. The Set…ErrorMessage methods later show or hide that label from
 * the value's current IsValid and ErrorMessage.
 */
using TALVENOR.Framework.Validations;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class PMPassportInfoFrame : Controls.CardFrame
    {
        public ValidatableObject<string> _passportCity;
        public ValidatableObject<string> _passportNumber;

        public PMPassportInfoFrame()
        {
            InitializeComponent();

            // The text-changed handlers write into these objects, so they must exist before any
            // edit occurs.
            PassportCity = new ValidatableObject<string>();
            PassportNumber = new ValidatableObject<string>();
        }
        public ValidatableObject<string> PassportCity
        {
            get { return _passportCity; }
            set { _passportCity = value; }
        }
        public ValidatableObject<string> PassportNumber
        {
            get { return _passportNumber; }
            set { _passportNumber = value; }
        }
        /// <summary>
        /// The date setters cast to a non-nullable DateTime, so assigning null throws rather than
        /// clearing the picker.
        /// </summary>
        public DateTime? PassportExpirationDate { get => passportExpirationDate.Date; set => passportExpirationDate.Date = (DateTime)value; }
        public DateTime? PassportIssuedDate { get => passportIssuedDate.Date; set => passportIssuedDate.Date = (DateTime)value; }

        public string PassportNumberValue { get => PassportNumberName.Text; set => PassportNumberName.Text = value; }
        public string PassportCityValue { get => PassportCityName.Text; set => PassportCityName.Text = value; }

        private void PassportNumberName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit clears the shown error until a Set…ErrorMessage call re-evaluates it.
            PassportNumberErrorLabel.IsVisible = false;
            _passportNumber.Value = e.NewTextValue;
        }

        private void PassportCityName_TextChanged(object sender, TextChangedEventArgs e)
        {
            PassportCityErrorLabel.IsVisible = false;
            _passportCity.Value = e.NewTextValue;
        }

        internal void SetPassportNumbeErrorMessage()
        {
            // The label is shown only when the value is invalid, and its text is refreshed either
            // way.
            PassportNumberErrorLabel.IsVisible = !_passportNumber.IsValid;
            PassportNumberErrorLabel.Text = _passportNumber.ErrorMessage;
        }
        internal void SetPassportCityErrorMessage()
        {
            PassportCityErrorLabel.IsVisible = !_passportCity.IsValid;
            PassportCityErrorLabel.Text = _passportCity.ErrorMessage;
        }
    }
}
