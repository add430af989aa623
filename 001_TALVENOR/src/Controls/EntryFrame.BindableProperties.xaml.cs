/*
 * Registers the bindable properties of EntryFrame, a CardFrame subclass, so one command and six
 * boolean flags can be set or bound from XAML. Every property defaults to BindingMode.TwoWay, so a
 * binding that gives no mode also writes changes made on the control back to its source. All the
 * flags start as false.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    public partial class EntryFrame : CardFrame
    {
        /// <summary>
        /// Holds an ICommand whose default is null; nameof ties the registered name to the
        /// ItemSelectedCommand member, so renaming that member keeps the two in step.
        /// </summary>
        public static readonly BindableProperty ItemSelectedCommandProperty =
           BindableProperty.Create(
               propertyName: nameof(ItemSelectedCommand),
               returnType: typeof(ICommand),
               declaringType: typeof(QUATEZOTextCheckGrid),
               defaultValue: default(ICommand),
               defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Like each flag below, this is a plain bool that reads false until a binding or setter
        /// gives it a value. No property-changed callback is registered, so a change only raises
        /// the standard property-change notification.
        /// </summary>
        public static readonly BindableProperty IsDoublesOnsiteProperty =
            BindableProperty.Create(
                propertyName: nameof(IsDoublesOnsite),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty HideConfirmReceiptControlsProperty =
            BindableProperty.Create(
                propertyName: nameof(HideConfirmReceiptControls),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ShowWithdrawalSpecificControlProperty =
            BindableProperty.Create(
                propertyName: nameof(ShowWithdrawalSpecificControl),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsMandatoryEventProperty =
            BindableProperty.Create(
                propertyName: nameof(IsMandatoryEvent),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsEventCutOffVisibleProperty =
            BindableProperty.Create(
                propertyName: nameof(IsEventCutOffVisible),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsMainDrawOnlyToggleVisibleProperty =
            BindableProperty.Create(
                propertyName: nameof(IsMainDrawOnlyToggleVisible),
                returnType: typeof(bool),
                declaringType: typeof(EntryFrame),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);
    }
}
