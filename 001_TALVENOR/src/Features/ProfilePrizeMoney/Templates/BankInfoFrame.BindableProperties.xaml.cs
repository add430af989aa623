/*
 * Registers the bindable properties of this card frame: one boolean flag and seven properties of
 * type ValidatableObject<string>. Each is registered under the name of its matching instance
 * property through nameof, so renaming that property renames the binding key with it.
 */
using TALVENOR.Framework.Validations;
using Xamarin.Forms;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class BankInfoFrame : TALVENOR.Controls.CardFrame
    {
        /// <summary>
        /// Uses TwoWay as its default mode, so a value set on the frame also flows back to the
        /// bound source. It stays true until a binding or a setter supplies another value.
        /// </summary>
        public static readonly BindableProperty HasBankInfoEditableProperty =
            BindableProperty.Create(
                propertyName: nameof(HasBankInfoEditable),
                returnType: typeof(bool),
                declaringType: typeof(BankInfoFrame),
                defaultValue: true,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Uses OneWay as its default mode, so a new object from the source replaces the frame's
        /// value, but replacing it on the frame is not pushed back. No default value is given, so
        /// it holds null until bound.
        /// </summary>
        public static readonly BindableProperty BankNameProperty =
            BindableProperty.Create(
                propertyName: nameof(BankName),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CityAndCountryProperty =
            BindableProperty.Create(
                propertyName: nameof(CityAndCountry),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty AccountNumberProperty =
            BindableProperty.Create(
                propertyName: nameof(AccountNumber),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SwiftCodeProperty =
            BindableProperty.Create(
                propertyName: nameof(SwiftCode),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SwiftCodeLabelProperty =
            BindableProperty.Create(
                propertyName: nameof(SwiftCodeLabel),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty AccountHolderProperty =
            BindableProperty.Create(
                propertyName: nameof(AccountHolder),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Follows the same OneWay, no-default pattern as the other six
        /// ValidatableObject&lt;string&gt; properties, so a template binding any of them must
        /// handle null before a source is attached.
        /// </summary>
        public static readonly BindableProperty AdditionalInfoProperty =
            BindableProperty.Create(
                propertyName: nameof(AdditionalInfo),
                returnType: typeof(ValidatableObject<string>),
                declaringType: typeof(BankInfoFrame),
                defaultBindingMode: BindingMode.OneWay);
    }
}
