/*
 * A card control whose switches and search button hand its bound model to commands supplied by the
 * host page. The toggle and click handlers check the BindingContext's type: a
 * WithdrawalEventDetail or an EntryDetail goes to ItemSelectedCommand, and an EntryDetail from the
 * search button goes to PartnerSearchCommand. Commands and boolean flags are bindable properties
 * with OneWay defaults, so the page binds them in. The handlers read no flag and run no filter
 * command; these are only stored and exposed for binding.
 */
using TALVENOR.Features.Withdrawals.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalFrame : CardFrame
    {
        /// <summary>
        /// Builds the visual tree before any binding or handler can run; the handlers below rely on
        /// the controls it creates.
        /// </summary>
        public WithdrawalFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The command that every switch handler runs, whichever model is bound; a null value is
        /// tolerated because each call uses the null-conditional operator.
        /// </summary>
        public static readonly BindableProperty ItemSelectedCommandProperty
            = BindableProperty.Create(
                propertyName: nameof(ItemSelectedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(QUATEZOTextCheckGrid),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Runs only from the search button and only when the card is bound to an EntryDetail.
        /// </summary>
        public static readonly BindableProperty PartnerSearchCommandProperty
           = BindableProperty.Create(
               propertyName: nameof(PartnerSearchCommand),
               returnType: typeof(ICommand),
               declaringType: typeof(WithdrawalFrame),
               defaultValue: null,
               defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// This command and the two below default to null and are never executed by this class; it
        /// only stores and exposes them for binding.
        /// </summary>
        public static readonly BindableProperty FilterControlEntrySelectedCommandProperty
            = BindableProperty.Create(
                propertyName: nameof(FilterControlEntrySelectedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FilterControlChoiceSelectedCommandProperty
            = BindableProperty.Create(
                propertyName: nameof(FilterControlChoiceSelectedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FilterControlWithinSelectedCommandProperty
            = BindableProperty.Create(
                propertyName: nameof(FilterControlWithinSelectedCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        public ICommand ItemSelectedCommand
        {
            get => (ICommand)GetValue(ItemSelectedCommandProperty);
            set => SetValue(ItemSelectedCommandProperty, value);
        }

        public ICommand PartnerSearchCommand
        {
            get => (ICommand)GetValue(PartnerSearchCommandProperty);
            set => SetValue(PartnerSearchCommandProperty, value);
        }

        public ICommand FilterControlEntrySelectedCommand
        {
            get => (ICommand)GetValue(FilterControlEntrySelectedCommandProperty);
            set => SetValue(FilterControlEntrySelectedCommandProperty, value);
        }

        public ICommand FilterControlChoiceSelectedCommand
        {
            get => (ICommand)GetValue(FilterControlChoiceSelectedCommandProperty);
            set => SetValue(FilterControlChoiceSelectedCommandProperty, value);
        }

        public ICommand FilterControlWithinSelectedCommand
        {
            get => (ICommand)GetValue(FilterControlWithinSelectedCommandProperty);
            set => SetValue(FilterControlWithinSelectedCommandProperty, value);
        }

        /// <summary>
        /// The boolean flags from here down all default to false, have no change callbacks and are
        /// never read by this class, so changing one only affects whatever is bound to it.
        /// </summary>
        public static readonly BindableProperty IsDoublesOnsiteProperty
            = BindableProperty.Create(
                propertyName: nameof(IsDoublesOnsite),
                returnType: typeof(bool),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool IsDoublesOnsite
        {
            get { return (bool)GetValue(IsDoublesOnsiteProperty); }
            set { SetValue(IsDoublesOnsiteProperty, value); }
        }

        /// <summary>
        /// With the default false, the flag is off unless a binding sets it to true.
        /// </summary>
        public static readonly BindableProperty HideConfirmReceiptControlsProperty
            = BindableProperty.Create(
                propertyName: nameof(HideConfirmReceiptControls),
                returnType: typeof(bool),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool HideConfirmReceiptControls
        {
            get { return (bool)GetValue(HideConfirmReceiptControlsProperty); }
            set { SetValue(HideConfirmReceiptControlsProperty, value); }
        }

        public static readonly BindableProperty ShowWithdrawalSpecificControlProperty
            = BindableProperty.Create(
                propertyName: nameof(ShowWithdrawalSpecificControl),
                returnType: typeof(bool),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool ShowWithdrawalSpecificControl
        {
            get { return (bool)GetValue(ShowWithdrawalSpecificControlProperty); }
            set { SetValue(ShowWithdrawalSpecificControlProperty, value); }
        }
        public static readonly BindableProperty IsEventCutOffVisibleProperty
            = BindableProperty.Create(
                propertyName: nameof(IsEventCutOffVisible),
                returnType: typeof(bool),
                declaringType: typeof(WithdrawalFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool IsEventCutOffVisible
        {
            get { return (bool)GetValue(IsEventCutOffVisibleProperty); }
            set { SetValue(IsEventCutOffVisibleProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so this flag stays off until a binding turns it on.
        /// </summary>
        public static readonly BindableProperty IsMainDrawOnlyToggleVisibleProperty
           = BindableProperty.Create(
               propertyName: nameof(IsMainDrawOnlyToggleVisible),
               returnType: typeof(bool),
               declaringType: typeof(WithdrawalFrame),
               defaultValue: false,
               defaultBindingMode: BindingMode.OneWay);

        public bool IsMainDrawOnlyToggleVisible
        {
            get { return (bool)GetValue(IsMainDrawOnlyToggleVisibleProperty); }
            set { SetValue(IsMainDrawOnlyToggleVisibleProperty, value); }
        }

        /// <summary>
        /// Ignores e.Value: the command gets the whole bound WithdrawalEventDetail, not the
        /// switch's new state, so the receiver must read the state from the model or track it
        /// itself.
        /// </summary>
        private void WithdrawOption_Toggled(object sender, ToggledEventArgs e)
        {
            // The switch variable is not used; this check only skips senders that are not a
            // Switch.
            if (sender is Switch withdrawSwitch)
            {
                // If the card is bound to any other type, for example an EntryDetail, the toggle
                // runs no command.
                if (this.BindingContext is WithdrawalEventDetail withdrawalEvent)
                {
                    ItemSelectedCommand?.Execute(withdrawalEvent);
                }
            }
        }

        /// <summary>
        /// Hands the bound EntryDetail to the same ItemSelectedCommand that the main-draw-only
        /// switch uses, with the same argument, so the receiver cannot tell from the argument which
        /// of the two switches changed.
        /// </summary>
        private void ProtectedRankingOption_Toggled(object sender, ToggledEventArgs e)
        {
            if (sender is Switch switchBox)
            {
                if (this.BindingContext is TALVENOR.Features.Entries.Models.EntryDetail entry)
                {
                    ItemSelectedCommand?.Execute(entry);
                }
            }
        }

        /// <summary>
        /// Same path as the protected-ranking handler: a Switch sender with an EntryDetail context
        /// runs ItemSelectedCommand with that entry, and e.Value is ignored.
        /// </summary>
        private void MainDrawOnlyOption_Toggled(object sender, ToggledEventArgs e)
        {
            if (sender is Switch switchBox)
            {
                if (this.BindingContext is TALVENOR.Features.Entries.Models.EntryDetail entry)
                {
                    ItemSelectedCommand?.Execute(entry);
                }
            }
        }

        /// <summary>
        /// The search action needs a Button sender and an EntryDetail context; any other sender or
        /// context does nothing.
        /// </summary>
        private void EntrySearchControl_Clicked(object sender, EventArgs e)
        {
            if (sender is Button searchButton)
            {
                if (this.BindingContext is TALVENOR.Features.Entries.Models.EntryDetail entry)
                {
                    // If no command is bound, the click is dropped quietly instead of throwing.
                    PartnerSearchCommand?.Execute(entry);
                }
            }
        }
    }
}
