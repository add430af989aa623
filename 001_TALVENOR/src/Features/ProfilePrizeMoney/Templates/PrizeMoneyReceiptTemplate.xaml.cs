/*
 * Displays a prize-money receipt by passing data into its XAML-defined child controls and keeps no
 * state of its own. Setting a receipt fills two frames and several labels. Two flags show or hide
 * the filter control and the main grid. The filter's items, selection and tap event pass straight
 * through to the host.
 */
using TALVENOR.Models;
using TALVENOR.Controls;
using System;
using TALVENOR.Utils;
using Xamarin.Forms;
using TALVENOR.Features.ProfilePrizeMoney.Models;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class PrizeMoneyReceiptTemplate : ContentView
    {
        public event EventHandler FilterSelectedTapped;

        public PrizeMoneyReceiptTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value is stored only as the filter control's visibility, so the getter reports what
        /// is on screen.
        /// </summary>
        public bool HasTournamentEvnets
        {
            get => filterControl.IsVisible;
            set => filterControl.IsVisible = value;
        }

        public PMReceiptData PMReceipt
        {
            // The value must not be null: both frames receive it, then the labels read its
            // members.
            set
            {
                prizeMoneyFrame.PMReceipt = value;
                prizeMoneyDeductionFrame.PMReceipt = value;
                labelDisplayName.Text = value.DisplayName;
                labelCityDisplayName.Text = value.CityDisplayName;
                labelPlayerName.Text = value.PlayerName;
                var formattedString = new FormattedString();
                // The currency text goes in its own span directly before the amount, with no space
                // added.
                formattedString.Spans.Add(new Span { Text = value.CurrencyDisplay });
                // "N" uses the current culture's digit grouping and two decimals, so 1234.5
                // becomes "1,234.50" under en-US.
                formattedString.Spans.Add(new Span { Text = string.Format("{0:N}", value.TotalAmountDuePlayer) });
                labelAmount.FormattedText = formattedString;
                labelReceiptDate.Text = String.Format("Date : {0:dd MMM yyyy}", value.ReceiptDate);
            }
        }

        public string ReceiptNotificationText
        {
            set
            {
                labelReceiptNotificationText.Text = value;
            }
            get
            {
                return labelReceiptNotificationText.Text;
            }
        }

        public bool IsReceiptEventSelected
        {
            get => mainGrid.IsVisible;
            set => mainGrid.IsVisible = value;
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoReceiptFilterEventsItems
        {
            get => filterControl.ItemsSource;
            set => filterControl.ItemsSource = value;
        }

        public QUATEZOCheckMenuItem ReceiptFilterSelectedItem
        {
            get => filterControl.SelectedItem;
            set => filterControl.SelectedItem = value;
        }

        private void filterControl_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // The original sender and FilterItemArgs are passed on, so subscribers can cast e back
            // to FilterItemArgs. With no subscribers, nothing happens.
            FilterSelectedTapped?.Invoke(sender, e);
        }
    }
}
