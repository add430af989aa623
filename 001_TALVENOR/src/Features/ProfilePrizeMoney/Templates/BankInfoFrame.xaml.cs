/*
 * Shows a card frame for bank account details. It exposes an edit flag and seven validatable
 * string values (bank name, city and country, account number, SWIFT code, a SWIFT label, account
 * holder and extra info) as bindable properties. Each property reads and writes through
 * GetValue/SetValue with its matching property identifier, so the XAML layout and any bound view
 * model share one stored value.
 */
using TALVENOR.Controls;
using TALVENOR.Framework.Validations;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class BankInfoFrame : CardFrame
    {
        public BankInfoFrame()
        {
            // Loads the companion XAML layout, so bindings in the markup to these properties only
            // take effect once it has run.
            InitializeComponent();
        }

        public bool HasBankInfoEditable
        {
            get => (bool)GetValue(HasBankInfoEditableProperty);
            // Going through SetValue rather than a backing field lets bindings and property-change
            // handling see each update.
            set => SetValue(HasBankInfoEditableProperty, value);
        }

        public ValidatableObject<string> BankName
        {
            get => (ValidatableObject<string>)GetValue(BankNameProperty);
            set => SetValue(BankNameProperty, value);
        }

        public ValidatableObject<string> CityAndCountry
        {
            get => (ValidatableObject<string>)GetValue(CityAndCountryProperty);
            set => SetValue(CityAndCountryProperty, value);
        }

        public ValidatableObject<string> AccountNumber
        {
            get => (ValidatableObject<string>)GetValue(AccountNumberProperty);
            set => SetValue(AccountNumberProperty, value);
        }

        public ValidatableObject<string> SwiftCode
        {
            get => (ValidatableObject<string>)GetValue(SwiftCodeProperty);
            set => SetValue(SwiftCodeProperty, value);
        }

        public ValidatableObject<string> SwiftCodeLabel
        {
            get => (ValidatableObject<string>)GetValue(SwiftCodeLabelProperty);
            set => SetValue(SwiftCodeLabelProperty, value);
        }

        public ValidatableObject<string> AccountHolder
        {
            get => (ValidatableObject<string>)GetValue(AccountHolderProperty);
            set => SetValue(AccountHolderProperty, value);
        }

        public ValidatableObject<string> AdditionalInfo
        {
            get => (ValidatableObject<string>)GetValue(AdditionalInfoProperty);
            set => SetValue(AdditionalInfoProperty, value);
        }

    }
}
