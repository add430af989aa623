/*
 * Presents a profile's address as a card control. Bindable properties carry the street, city,
 * state, zip code and country fields as validatable objects, along with a list of country items
 * and a command, so a view model can supply them through bindings. Two flags track the
 * mailing-address option through two-way bindings. When the switch is toggled, the handler passes
 * the new value on through MailingAddressEvent, so a listener learns of the change without binding
 * to the switch itself.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileAddressFrame : CardFrame
    {
        /// <summary>
        /// Raised by switch_Toggled with a SwithEventArgs built from the switch's new value. The
        /// sender argument is always null, not this frame, so a handler cannot use sender to tell
        /// which frame raised the event.
        /// </summary>
        public event EventHandler MailingAddressEvent;

        public ProfileAddressFrame()
        {
            // This must run before any named element from the XAML is used.
            // Must run first: builds the XAML tree and x:Reference bindings.
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// TwoWay, so a change made on the control side is pushed back to the bound source. It
        /// reads false while nothing is bound.
        /// </summary>
        public static readonly BindableProperty HasMailingAddressProperty =
            BindableProperty.Create(nameof(HasMailingAddress),
                                    typeof(bool),
                                    typeof(ProfileAddressFrame),
                                    default(bool),
                                    BindingMode.TwoWay);

        public bool HasMailingAddress
        {
            get => (bool)GetValue(HasMailingAddressProperty);
            set => SetValue(HasMailingAddressProperty, value);
        }


        /// <summary>
        /// Also TwoWay, but defaults to true, while HasMailingAddress starts false. It is kept as a
        /// separate property from HasMailingAddress, and nothing in this file keeps the two in sync.
        /// </summary>
        public static readonly BindableProperty HasMailingAddressSwitchProperty =
            BindableProperty.Create(nameof(HasMailingAddressSwitch),
                                    typeof(bool),
                                    typeof(ProfileAddressFrame),
                                    true,
                                    BindingMode.TwoWay);

        public bool HasMailingAddressSwitch
        {
            get => (bool)GetValue(HasMailingAddressSwitchProperty);
            set => SetValue(HasMailingAddressSwitchProperty, value);
        }

        /// <summary>
        /// The address-field properties use the default binding mode and default to null. Reading
        /// StreetOne, StreetTwo, City, State or ZipCode before a source is bound gives null, not an
        /// empty ValidatableObject, so callers must check for null before reading a field's value.
        /// </summary>
        public static readonly BindableProperty StreetOneProperty =
            BindableProperty.Create(nameof(StreetOne),
                                    typeof(ValidatableObject<String>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<String>));


        public ValidatableObject<String> StreetOne
        {
            get => (ValidatableObject<String>)GetValue(StreetOneProperty);
            set => SetValue(StreetOneProperty, value);
        }

        public static readonly BindableProperty StreetTwoProperty =
            BindableProperty.Create(nameof(StreetTwo),
                                    typeof(ValidatableObject<String>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<String>));


        public ValidatableObject<String> StreetTwo
        {
            get => (ValidatableObject<String>)GetValue(StreetTwoProperty);
            set => SetValue(StreetTwoProperty, value);
        }

        public static readonly BindableProperty CityProperty =
            BindableProperty.Create(nameof(City),
                                    typeof(ValidatableObject<String>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<String>));


        public ValidatableObject<String> City
        {
            get => (ValidatableObject<String>)GetValue(CityProperty);
            set => SetValue(CityProperty, value);
        }

        public static readonly BindableProperty StateProperty =
            BindableProperty.Create(nameof(State),
                                    typeof(ValidatableObject<String>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<String>));


        public ValidatableObject<String> State
        {
            get => (ValidatableObject<String>)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public static readonly BindableProperty ZipCodeProperty =
            BindableProperty.Create(nameof(ZipCode),
                                    typeof(ValidatableObject<String>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<String>));


        public ValidatableObject<String> ZipCode
        {
            get => (ValidatableObject<String>)GetValue(ZipCodeProperty);
            set => SetValue(ZipCodeProperty, value);
        }

        /// <summary>
        /// Country wraps a QUATEZOCheckMenuItem instead of a string, unlike the other address
        /// fields. It is still null until a source sets it.
        /// </summary>
        public static readonly BindableProperty CountryProperty =
            BindableProperty.Create(nameof(Country),
                                    typeof(ValidatableObject<QUATEZOCheckMenuItem>),
                                    typeof(ProfileAddressFrame),
                                    default(ValidatableObject<QUATEZOCheckMenuItem>));


        public ValidatableObject<QUATEZOCheckMenuItem> Country
        {
            get => (ValidatableObject<QUATEZOCheckMenuItem>)GetValue(CountryProperty);
            set => SetValue(CountryProperty, value);
        }

        /// <summary>
        /// Also null by default. This file never fills or reads the collection; it only exposes
        /// whatever reference a bound source provides.
        /// </summary>
        public static readonly BindableProperty CountryItemsProperty =
           BindableProperty.Create(nameof(CountryItems),
                                   typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>),
                                   typeof(ProfileAddressFrame),
                                   default(ObservableRangeCollection<QUATEZOCheckMenuItem>));

        public ObservableRangeCollection<QUATEZOCheckMenuItem> CountryItems
        {
            get => (ObservableRangeCollection<QUATEZOCheckMenuItem>)GetValue(CountryItemsProperty);
            set => SetValue(CountryItemsProperty, value);
        }

        /// <summary>
        /// Nothing in this file executes SelectedCommand. The command is only held for whatever
        /// binds to it, and it stays null unless a source sets it.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty =
            BindableProperty.Create(
                nameof(SelectedCommand),
                typeof(ICommand),
                typeof(ProfileAddressFrame),
                default(ICommand)
                );

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }

        #endregion

        /// <summary>
        /// Has the signature of a Switch's Toggled handler, and e.Value is the switch's new state,
        /// passed on unchanged. The handler does not set HasMailingAddress or
        /// HasMailingAddressSwitch. Any update to those flags comes from bindings or from listeners
        /// to MailingAddressEvent. For example, switching off raises the event with false while
        /// both properties keep their current values.
        /// </summary>
        void switch_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            // The null-conditional call skips raising the event when nothing has subscribed, so
            // toggling with no listeners does nothing and does not throw.
            MailingAddressEvent?.Invoke(null, new SwithEventArgs(e.Value));
        }
    }
}
