/*
 * A payment-preference card holds two filter controls, one for USD and one for EUR, declared in
 * its XAML. Its properties hand item lists and selections straight through to those controls. Its
 * two events re-raise each control's tap to outside listeners.
 */
using TALVENOR.Controls;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerferredPaymentFrame : CardFrame
    {
        /// <summary>
        /// Raised with the filter control's own sender and FilterItemArgs, not with this frame as
        /// sender.
        /// </summary>
        public event EventHandler USDFilterControlSelectedItem;
        public event EventHandler EURFilterControlSelectedItem;
        public PerferredPaymentFrame()
        {
            // Builds the named filter controls that every property below reads and writes.
            InitializeComponent();
        }

        /// <summary>
        /// Stores nothing itself; getting or setting reads or replaces the collection on the EUR
        /// control directly.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> EURPaymentItems
        {
            get
            {
                return EURFilterControl.ItemsSource;
            }
            set
            {
                EURFilterControl.ItemsSource = value;
            }
        }

        public QUATEZOCheckMenuItem EURPaymentSelectedItem
        {
            get
            {
                return EURFilterControl.SelectedItem;
            }
            set
            {
                EURFilterControl.SelectedItem = value;
            }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> USDPaymentItems
        {
            get
            {
                return USDFilterControl.ItemsSource;
            }
            set
            {
                USDFilterControl.ItemsSource = value;
            }
        }

        public QUATEZOCheckMenuItem USDPaymentSelectedItem
        {
            get { return USDFilterControl.SelectedItem; }
            set
            {
                USDFilterControl.SelectedItem = value;
            }
        }

        /// <summary>
        /// With no subscriber the null-conditional call does nothing, so an unhandled tap is
        /// silently dropped.
        /// </summary>
        private void USDFilterControl_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            USDFilterControlSelectedItem?.Invoke(sender, e);
        }

        private void EURFilterControl_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            EURFilterControlSelectedItem?.Invoke(sender, e);
        }
    }
}
