/*
 * Code-behind for a prize-money bank-details form. It mirrors values between its public properties
 * and the child frames declared in XAML, and raises events so a host can react to filter picks,
 * cancel, save, contact and address-toggle taps. The constructor wraps the country and tax-ID
 * inputs in validatable objects. The other checks live in the child frames and in the address and
 * bank models. A host assigns the models and collections, then calls ValidateAll before saving.
 * Picking a payment method shows or hides the matching bank frame, and that visibility decides
 * whether the bank is validated.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizeMoneyBankDetailsTemplate : ContentView
    {
        /// <summary>
        /// Compared case-insensitively with the selected country's title to decide whether a tax ID
        /// is required.
        /// </summary>
        private const string US = "United States";
        public event EventHandler FilterSelectedTapped;
        public event EventHandler CancelSelectedTapped;
        public event EventHandler SaveSelectedTapped;
        public event EventHandler ContactQuatezoSelectedTapped;
        public event EventHandler OnMailingAddressInfoChanged;
        public event EventHandler OnTaxResidenceAddressInfoChanged;

        /// <summary>
        /// Public fields backing CountrySelectedItem and TaxIdSSn. The constructor replaces them,
        /// so assigning a new wrapper from outside leaves it without the rules added there.
        /// </summary>
        public ValidatableObject<QUATEZOCheckMenuItem> _countrySelectedItem;
        public ValidatableObject<string> _taxIdSSn;

        /// <summary>
        /// Models last assigned through the matching properties. ValidateAll and the
        /// Set...ErrorMessage methods read these fields, so each must be assigned before those
        /// calls run.
        /// </summary>
        public AddressInfo _mailingAddress;
        public AddressInfo _taxResidenceAddress;
        public BankInfo _USDBank;
        public BankInfo _EURBank;

        /// <summary>
        /// InitializeComponent must come first so the named controls exist. Each wrapper then gets
        /// one rule, with its message taken from the localized resources.
        /// </summary>
        public PrizeMoneyBankDetailsTemplate()
        {
            this.InitializeComponent();

            TaxIdSSn = new ValidatableObject<string>();
            TaxIdSSn.Validations.Add(new ActionValidationRule<string>(IsNullTaxId, Localization.Resources.SocialSecurityEmptyMsg));

            CountrySelectedItem = new ValidatableObject<QUATEZOCheckMenuItem>();
            CountrySelectedItem.Validations.Add(new ActionValidationRule<QUATEZOCheckMenuItem>(AddressInfo.IsNullCountry, Localization.Resources.CountryEmptyMsg));
        }

        /// <summary>
        /// Tax-ID rule: passes when the selected country is not the United States or none is picked
        /// (a null title compares unequal); otherwise passes only for non-empty text. Example:
        /// "united states" with "" fails, while "France" with "" passes.
        /// </summary>
        private bool IsNullTaxId(string taxId) => string.Compare(CountrySelectedItem.Value?.Title, US, true) != 0 || !string.IsNullOrEmpty(taxId);

        #region Properties
        /// <summary>
        /// Setting shows or hides the main grid and the contact button together; the getter reports
        /// only the grid's state.
        /// </summary>
        public bool HasBankDetail
        {
            get { return mainGrid.IsVisible; }
            set
            {
                mainGrid.IsVisible = value;
                ContactQuatezoBtnName.IsVisible = value;
            }
        }

        /// <summary>
        /// Passport dates and the passport text fields below are stored in the passport frame, not
        /// in this view.
        /// </summary>
        public DateTime? PassportExpirationDate
        {
            get => pmPassportInfoFrame.PassportExpirationDate;
            set => pmPassportInfoFrame.PassportExpirationDate = value;
        }

        public DateTime? PassportIssuedDate
        {
            get => pmPassportInfoFrame.PassportIssuedDate;
            set => pmPassportInfoFrame.PassportIssuedDate = value;
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> CountryFilterItems
        {
            get => filterControl.ItemsSource;
            set => filterControl.ItemsSource = value;
        }

        /// <summary>
        /// Each setter ties a label to its bank frame. ValidateAll treats a hidden frame as nothing
        /// to check, so this flag also turns bank validation on or off.
        /// </summary>
        public bool IsEURBankEnabled
        {
            get { return labelIsEURBankEnabled.IsVisible; }
            set
            {
                labelIsEURBankEnabled.IsVisible = value;
                EURBankInfoFrame.IsVisible = value;
            }
        }

        public bool IsUSDBankEnabled
        {
            get { return labelIsUSDBankEnabled.IsVisible; }
            set
            {
                labelIsUSDBankEnabled.IsVisible = value;
                USDBankInfoFrame.IsVisible = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Hides any earlier nationality error and stores the pick in the validated wrapper. It
        /// then forwards the same sender and args to listeners.
        /// </summary>
        private void filterControl_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            NationalityErrorLabel.IsVisible = false;
            _countrySelectedItem.Value = e.QUATEZOCheckMenuItem;
            FilterSelectedTapped?.Invoke(sender, e);
        }

        public ValidatableObject<QUATEZOCheckMenuItem> CountrySelectedItem
        {
            get => _countrySelectedItem;
            set => _countrySelectedItem = value;
        }

        public ValidatableObject<string> TaxIdSSn
        {
            get => _taxIdSSn;
            set => _taxIdSSn = value;
        }

        private void CancelBtnName_Clicked(object sender, EventArgs e)
        {
            CancelSelectedTapped?.Invoke(sender, e);
        }

        private void SaveBtnName_Clicked(object sender, EventArgs e)
        {
            SaveSelectedTapped?.Invoke(sender, e);
        }

        private void ContactQuatezoBtnName_Clicked(object sender, EventArgs e)
        {
            ContactQuatezoSelectedTapped?.Invoke(sender, e);
        }

        /// <summary>
        /// The setter copies each address field into the mailing-address frame. A null value throws
        /// when its first field is read.
        /// </summary>
        public AddressInfo MailingAddress
        {
            get => _mailingAddress;
            set
            {
                _mailingAddress = value;
                profileMailAddressFrame.City = _mailingAddress.City;
                profileMailAddressFrame.Country = _mailingAddress.Country;
                profileMailAddressFrame.State = _mailingAddress.State;
                profileMailAddressFrame.StreetOne = _mailingAddress.Street1;
                profileMailAddressFrame.StreetTwo = _mailingAddress.Street2;
                profileMailAddressFrame.ZipCode = _mailingAddress.ZipCode;
            }
        }

        /// <summary>
        /// Write-only; the country list lives in the frame.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> MailingAddressCountryItems
        {
            set => profileMailAddressFrame.CountryItems = value;
        }

        /// <summary>
        /// Setting updates the frame's toggle, then raises OnMailingAddressInfoChanged with null
        /// sender and args. A handler must be attached before any set, because the event is invoked
        /// without a null check.
        /// </summary>
        public bool SameAsMailingAddress
        {
            get => profileMailAddressFrame.HasMailingAddress;
            set
            {
                profileMailAddressFrame.HasMailingAddress = value;
                OnMailingAddressInfoChanged.Invoke(null, null);
            }
        }

        /// <summary>
        /// Same pattern as SameAsMailingAddress, but for the tax-address frame and
        /// OnTaxResidenceAddressInfoChanged.
        /// </summary>
        public bool SameAsTaxResidenceAddress
        {
            get => ProfileTaxAddressFrame.HasMailingAddress;
            set
            {
                ProfileTaxAddressFrame.HasMailingAddress = value;
                OnTaxResidenceAddressInfoChanged.Invoke(null, null);
            }
        }

        public AddressInfo TaxResidenceAddress
        {
            get => _taxResidenceAddress;
            set
            {
                _taxResidenceAddress = value;
                ProfileTaxAddressFrame.City = _taxResidenceAddress.City;
                ProfileTaxAddressFrame.Country = _taxResidenceAddress.Country;
                ProfileTaxAddressFrame.State = _taxResidenceAddress.State;
                ProfileTaxAddressFrame.StreetOne = _taxResidenceAddress.Street1;
                ProfileTaxAddressFrame.StreetTwo = _taxResidenceAddress.Street2;
                ProfileTaxAddressFrame.ZipCode = _taxResidenceAddress.ZipCode;
            }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> TaxAdressCountryItems
        {
            set => ProfileTaxAddressFrame.CountryItems = value;
        }

        /// <summary>
        /// Copies all seven bank fields into the USD frame; EURBank below does the same for its
        /// frame. A null value throws on the first field read.
        /// </summary>
        public BankInfo USDBank
        {
            get => _USDBank;
            set
            {
                _USDBank = value;
                USDBankInfoFrame.AccountHolder = _USDBank.NameOnAccount;
                USDBankInfoFrame.AccountNumber = _USDBank.AccountNumber;
                USDBankInfoFrame.AdditionalInfo = _USDBank.AdditionalInfo;
                USDBankInfoFrame.BankName = _USDBank.Name;
                USDBankInfoFrame.CityAndCountry = _USDBank.CityAndCountry;
                USDBankInfoFrame.SwiftCode = _USDBank.SwiftCode;
                USDBankInfoFrame.SwiftCodeLabel = _USDBank.SwiftCodeLabel;
            }
        }

        public BankInfo EURBank
        {
            get => _EURBank;
            set
            {
                _EURBank = value;
                EURBankInfoFrame.AccountHolder = _EURBank.NameOnAccount;
                EURBankInfoFrame.AccountNumber = _EURBank.AccountNumber;
                EURBankInfoFrame.AdditionalInfo = _EURBank.AdditionalInfo;
                EURBankInfoFrame.BankName = _EURBank.Name;
                EURBankInfoFrame.CityAndCountry = _EURBank.CityAndCountry;
                EURBankInfoFrame.SwiftCode = _EURBank.SwiftCode;
                EURBankInfoFrame.SwiftCodeLabel = _EURBank.SwiftCodeLabel;
            }
        }

        /// <summary>
        /// Payment selections and lists are stored in the preferred-payment frame; this view only
        /// forwards them.
        /// </summary>
        public QUATEZOCheckMenuItem USDPaymentSelectedItem
        {
            get => perferredPaymentFrame.USDPaymentSelectedItem;
            set => perferredPaymentFrame.USDPaymentSelectedItem = value;
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> EURPaymentItems
        {
            get => perferredPaymentFrame.EURPaymentItems;
            set => perferredPaymentFrame.EURPaymentItems = value;
        }

        public QUATEZOCheckMenuItem EURPaymentSelectedItem
        {
            get => perferredPaymentFrame.EURPaymentSelectedItem;
            set => perferredPaymentFrame.EURPaymentSelectedItem = value;
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> USDPaymentItems
        {
            get => perferredPaymentFrame.USDPaymentItems;
            set => perferredPaymentFrame.USDPaymentItems = value;
        }

        /// <summary>
        /// Contact values are forwarded to the contact frame, which also owns their validation
        /// wrappers.
        /// </summary>
        public string HomeNumber
        {
            get => contactInfoFrame.HomeNumber;
            set => contactInfoFrame.HomeNumber = value;
        }

        public string FaxNumber
        {
            get => contactInfoFrame.FaxNumber;
            set => contactInfoFrame.FaxNumber = value;
        }

        public string MobileNumberValue
        {
            get => contactInfoFrame.MobileNumberValue;
            set => contactInfoFrame.MobileNumberValue = value;
        }

        public string PrimaryEmailValue
        {
            get => contactInfoFrame.PrimaryEmailValue;
            set => contactInfoFrame.PrimaryEmailValue = value;
        }

        /// <summary>
        /// The getter reads the filter control. The setter also updates the validated wrapper, so a
        /// selection made in code is validated like a tapped one.
        /// </summary>
        public QUATEZOCheckMenuItem CountrySelectedItemValue
        {
            get => filterControl.SelectedItem;
            set
            {
                CountrySelectedItem.Value = value;
                filterControl.SelectedItem = value;
            }
        }

        public string PassportNumberValue
        {
            get => pmPassportInfoFrame.PassportNumberValue;
            set => pmPassportInfoFrame.PassportNumberValue = value;
        }

        public string PassportCityValue
        {
            get => pmPassportInfoFrame.PassportCityValue;
            set => pmPassportInfoFrame.PassportCityValue = value;
        }

        /// <summary>
        /// Reads and writes the entry's text directly rather than the TaxIdSSn wrapper's value.
        /// </summary>
        public string TaxIdSSnValue
        {
            get => SocialSecurityName.Text;
            set => SocialSecurityName.Text = value;
        }

        /// <summary>
        /// Hides a shown tax-ID error as soon as the text changes and keeps the wrapper's value in
        /// step with the entry.
        /// </summary>
        private void SocialSecurityName_TextChanged(object sender, TextChangedEventArgs e)
        {
            TaxIdSsnErrorLabel.IsVisible = false;
            _taxIdSSn.Value = e.NewTextValue;
        }

        /// <summary>
        /// The args are cast with as, so anything other than SwithEventArgs yields null and throws
        /// on the next line. The value goes through the property so the change event fires.
        /// </summary>
        private void profileMailAddressFrame_MailingAddressEvent(object sender, EventArgs e)
        {
            SwithEventArgs a = e as SwithEventArgs;
            SameAsMailingAddress = a.value;
        }

        private void profileTaxAddressFrame_MailingAddressEvent(object sender, EventArgs e)
        {
            SwithEventArgs a = e as SwithEventArgs;
            SameAsTaxResidenceAddress = a.value;
        }

        #endregion

        #region Validation methods
        internal void SetSelectedCountryErrorMessage()
        {
            // Reads the wrapper's state as left by its last Validate call, so it only makes sense
            // after ValidateAll.
            NationalityErrorLabel.Text = _countrySelectedItem.ErrorMessage;
            NationalityErrorLabel.IsVisible = !_countrySelectedItem.IsValid;
        }

        internal void SetTaxIdSSnErrorMessage()
        {
            TaxIdSsnErrorLabel.IsVisible = !_taxIdSSn.IsValid;
            TaxIdSsnErrorLabel.Text = _taxIdSSn.ErrorMessage;
        }

        /// <summary>
        /// Copies the model's current fields back into the frame, repeating the MailingAddress
        /// setter; no label is set here. The three methods below do the same for their own model
        /// and frame.
        /// </summary>
        internal void SetMailingAddressErrorMessage()
        {
            profileMailAddressFrame.City = _mailingAddress.City;
            profileMailAddressFrame.Country = _mailingAddress.Country;
            profileMailAddressFrame.State = _mailingAddress.State;
            profileMailAddressFrame.StreetOne = _mailingAddress.Street1;
            profileMailAddressFrame.StreetTwo = _mailingAddress.Street2;
            profileMailAddressFrame.ZipCode = _mailingAddress.ZipCode;
        }

        internal void SetTaxResidenceAddressErrorMessage()
        {
            ProfileTaxAddressFrame.City = _taxResidenceAddress.City;
            ProfileTaxAddressFrame.Country = _taxResidenceAddress.Country;
            ProfileTaxAddressFrame.State = _taxResidenceAddress.State;
            ProfileTaxAddressFrame.StreetOne = _taxResidenceAddress.Street1;
            ProfileTaxAddressFrame.StreetTwo = _taxResidenceAddress.Street2;
            ProfileTaxAddressFrame.ZipCode = _taxResidenceAddress.ZipCode;
        }

        internal void SetUSDBankErrorMessage()
        {
            USDBankInfoFrame.AccountHolder = _USDBank.NameOnAccount;
            USDBankInfoFrame.AccountNumber = _USDBank.AccountNumber;
            USDBankInfoFrame.AdditionalInfo = _USDBank.AdditionalInfo;
            USDBankInfoFrame.BankName = _USDBank.Name;
            USDBankInfoFrame.CityAndCountry = _USDBank.CityAndCountry;
            USDBankInfoFrame.SwiftCode = _USDBank.SwiftCode;
            USDBankInfoFrame.SwiftCodeLabel = _USDBank.SwiftCodeLabel;
        }

        internal void SetEURBankErrorMessage()
        {
            EURBankInfoFrame.AccountHolder = _EURBank.NameOnAccount;
            EURBankInfoFrame.AccountNumber = _EURBank.AccountNumber;
            EURBankInfoFrame.AdditionalInfo = _EURBank.AdditionalInfo;
            EURBankInfoFrame.BankName = _EURBank.Name;
            EURBankInfoFrame.CityAndCountry = _EURBank.CityAndCountry;
            EURBankInfoFrame.SwiftCode = _EURBank.SwiftCode;
            EURBankInfoFrame.SwiftCodeLabel = _EURBank.SwiftCodeLabel;
        }

        /// <summary>
        /// Stores the picked EUR method. The EUR bank frame is shown only when the title equals the
        /// localized wire-transfer text, using an ordinal, case-sensitive comparison. Example: a
        /// matching title shows the frame, so ValidateAll checks EURBank; any other title hides it
        /// and skips that check.
        /// </summary>
        private void perferredPaymentFrame_EURFilterControlSelectedItem(object sender, EventArgs e)
        {
            EURPaymentSelectedItem = (e as FilterItemArgs).QUATEZOCheckMenuItem;
            if (EURPaymentSelectedItem.Title.Equals(Localization.Resources.EURWireTransferText))
            {
                IsEURBankEnabled = true;
            }
            else
            {
                IsEURBankEnabled = false;
            }
        }

        /// <summary>
        /// Same logic for USD: a title equal to the localized USD wire-transfer text shows the USD
        /// bank frame and enables its validation.
        /// </summary>
        private void perferredPaymentFrame_USDFilterControlSelectedItem(object sender, EventArgs e)
        {
            USDPaymentSelectedItem = (e as FilterItemArgs).QUATEZOCheckMenuItem;
            if (USDPaymentSelectedItem.Title.Equals(Localization.Resources.USDWireTransferText))
            {
                IsUSDBankEnabled = true;
            }
            else
            {
                IsUSDBankEnabled = false;
            }
        }

        /// <summary>
        /// Runs every check before showing any error, so all failing fields are marked in one pass.
        /// The check order differs from the display order, and the result is the same either way.
        /// </summary>
        public bool ValidateAll()
        {
            var validNationalityItem = CountrySelectedItem.Validate();
            // Passport, mobile and email checks use wrappers exposed by the child frames.
            var validPassportNumber = pmPassportInfoFrame.PassportNumber.Validate();
            var validPassportCity = pmPassportInfoFrame.PassportCity.Validate();
            var validSSnTaxId = TaxIdSSn.Validate();
            var validMailingAddress = MailingAddress.IsValidate();
            var validTaxResidenceAddress = TaxResidenceAddress.IsValidate();
            // Short-circuits on a hidden frame. When IsUSDBankEnabled is false, the result is true
            // without USDBank being read, so that model may be unset.
            var validUSDBank = (!IsUSDBankEnabled || USDBank.IsValidate());
            var validEURBank = (!IsEURBankEnabled || EURBank.IsValidate());
            var validMobileNumberValue = contactInfoFrame.MobileNumber.Validate();
            var validPrimaryEmailValue = contactInfoFrame.PrimaryEmail.Validate();

            // Each Set call runs only for its own failure, so passing fields keep whatever label
            // state they already had.
            if (!validNationalityItem)
                SetSelectedCountryErrorMessage();
            if (!validPassportNumber)
                pmPassportInfoFrame.SetPassportNumbeErrorMessage();
            if (!validPassportCity)
                pmPassportInfoFrame.SetPassportCityErrorMessage();
            if (!validSSnTaxId)
                SetTaxIdSSnErrorMessage();
            if (!validMobileNumberValue)
                contactInfoFrame.SetMobileErrorMessage();
            if (!validPrimaryEmailValue)
                contactInfoFrame.SetEmailErrorMessage();
            if (!validMailingAddress)
                SetMailingAddressErrorMessage();
            if (!validTaxResidenceAddress)
                SetTaxResidenceAddressErrorMessage();
            if (!validUSDBank)
                SetUSDBankErrorMessage();
            if (!validEURBank)
                SetEURBankErrorMessage();

            // The non-short-circuit & joins results that are already computed. Example: nine
            // passes and a failed email give false.
            return validNationalityItem & validPassportNumber & validPassportCity & validSSnTaxId & validMailingAddress & validTaxResidenceAddress & validUSDBank
                & validEURBank & validMobileNumberValue & validPrimaryEmailValue;
        }
        #endregion
    }
}
