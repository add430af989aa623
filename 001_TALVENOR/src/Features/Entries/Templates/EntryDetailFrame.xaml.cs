/*
 * Code-behind for a compiled XAML frame that shows an entry's details. Two bindable command
 * properties let a parent page supply its actions. Both switch toggle handlers pass the frame's
 * BindingContext to ItemSelectedCommand, but only when that context is an EntryEventDetail.
 */
using System.Windows.Input;
using TALVENOR.Controls;
using TALVENOR.Features.Entries.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries.Templates
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryDetailFrame
    {
        /// <summary>
        /// Bindable so a parent can set the command from XAML; it defaults to null, and OneWay
        /// means the frame never writes a value back to the source.
        /// </summary>
        public static readonly BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create(nameof(ItemSelectedCommand), typeof(ICommand), typeof(QUATEZOTextCheckGrid), null, BindingMode.OneWay);

        public static readonly BindableProperty PartnerSearchCommandProperty =
            BindableProperty.Create(nameof(PartnerSearchCommand), typeof(ICommand), typeof(EntryDetailFrame), null,
                BindingMode.OneWay);

        public EntryDetailFrame()
        {
            InitializeComponent();
        }

        public ICommand ItemSelectedCommand
        {
            // Reads from the BindableProperty store rather than a backing field, so values set
            // through a binding show up here.
            get { return (ICommand)GetValue(ItemSelectedCommandProperty); }
            set { SetValue(ItemSelectedCommandProperty, value); }
        }

        public ICommand PartnerSearchCommand
        {
            get => (ICommand)GetValue(PartnerSearchCommandProperty);
            set => SetValue(PartnerSearchCommandProperty, value);
        }

        private void WithdrawOption_Toggled(object sender, ToggledEventArgs e)
        {
            //switch is clicked
            if (sender is Switch)
            {
                //getting the binding context, in this case it is EntryEventDetail
                if (BindingContext is EntryEventDetail item)
                {
                    // An unbound command is skipped; only the item is passed, not e.Value.
                    ItemSelectedCommand?.Execute(item);
                }
            }
        }

        private void ProtectedRankingOption_Toggled(object sender, ToggledEventArgs e)
        {
            //switch is clicked
            if (sender is Switch)
            {
                //getting the binding context, in this case it is EntryEventDetail
                if (BindingContext is EntryEventDetail item)
                {
                    // Runs the same call as the withdraw switch, so the command cannot tell which
                    // switch changed.
                    ItemSelectedCommand?.Execute(item);
                }
            }
        }
    }
}
