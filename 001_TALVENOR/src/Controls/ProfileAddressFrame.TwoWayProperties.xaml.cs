/*
 * Registers the bindable properties through which the address card exchanges data with its binding
 * context. These cover two mailing-address flags, validatable street, city, state, zip and country
 * values, a list of country choices and a command. The flags and address values bind two-way, so
 * edits made in the card are written back to the bound source. The country list and command bind
 * one-way, from the source into the card.
 */
using System.Timers;
using System.Windows.Input;
using TALVENOR.ComponentModels;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Popup;
using TALVENOR.Resx;
using TALVENOR.Utils;
using TALVENOR.Views.UserProfile;
using FFImageLoading.Forms;
using Refit;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    public partial class ProfileAddressFrame : CardFrame
    {
        #region BindedProperty
        /// <summary>
        /// Defaults to false, so the card starts with no mailing address until a binding supplies
        /// true.
        /// </summary>
        public static readonly BindableProperty HasMailingAddressProperty =
            BindableProperty.Create(
                nameof(HasMailingAddress),
                typeof(bool),
                typeof(ProfileAddressFrame),
                false,
                BindingMode.TwoWay);

        /// <summary>
        /// Unlike HasMailingAddress, this flag defaults to true; nothing here ties the two flags
        /// together.
        /// </summary>
        public static readonly BindableProperty HasMailingAddressSwitchProperty =
                   BindableProperty.Create(
                       nameof(HasMailingAddressSwitch),
                       typeof(bool),
                       typeof(ProfileAddressFrame),
                       true,
                       BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null, as do the other address fields below, so no ValidatableObject exists
        /// to read a value or errors from until a binding sets one.
        /// </summary>
        public static readonly BindableProperty StreetOneProperty =
        BindableProperty.Create(
            nameof(StreetOne),
            typeof(ValidatableObject<string>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        public static readonly BindableProperty StreetTwoProperty =
        BindableProperty.Create(
            nameof(StreetTwo),
            typeof(ValidatableObject<string>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        public static readonly BindableProperty CityProperty =
        BindableProperty.Create(
            nameof(City),
            typeof(ValidatableObject<string>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        public static readonly BindableProperty StateProperty =
        BindableProperty.Create(
            nameof(State),
            typeof(ValidatableObject<string>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        public static readonly BindableProperty ZipCodeProperty =
        BindableProperty.Create(
            nameof(ZipCode),
            typeof(ValidatableObject<string>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Holds the chosen menu item rather than a string, wrapped so it can be validated like the
        /// text fields.
        /// </summary>
        public static readonly BindableProperty CountryProperty =
        BindableProperty.Create(
            nameof(Country),
            typeof(ValidatableObject<QUATEZOCheckMenuItem>),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// The default collection is created once, when the property is registered, so every frame
        /// whose CountryItems is never set shares that one instance.
        /// </summary>
        public static readonly BindableProperty CountryItemsProperty =
        BindableProperty.Create(
            nameof(CountryItems),
            typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>),
            typeof(ProfileAddressFrame),
            new ObservableRangeCollection<QUATEZOCheckMenuItem>(),
            BindingMode.OneWay);

        /// <summary>
        /// One-way, so the command comes from the source and the card never writes a value back.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty =
        BindableProperty.Create(
            nameof(SelectedCommand),
            typeof(ICommand),
            typeof(ProfileAddressFrame),
            null,
            BindingMode.OneWay);
        #endregion
    }
}
