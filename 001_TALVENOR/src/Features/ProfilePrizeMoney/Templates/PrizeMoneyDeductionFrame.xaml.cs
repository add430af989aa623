/*
 * Fills a receipt card with deduction amounts from a PMReceiptData. The write-only PMReceipt
 * setter turns each amount into a two-span FormattedString, currency text then the number, and
 * assigns it to a matching label declared in the XAML. Each assignment replaces the text of all
 * eight labels, so the card shows the most recent receipt.
 */
using TALVENOR.Controls;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizeMoneyDeductionFrame : CardFrame
    {
        public PrizeMoneyDeductionFrame()
        {
            // Creates the named labels that the setter writes to, so it must run before any
            // receipt is assigned.
            InitializeComponent();
        }

        /// <summary>
        /// There is no getter, so the receipt itself is not kept, and a null value throws at the
        /// first member access.
        /// </summary>
        public PMReceiptData PMReceipt
        {
            set
            {
                var entryServiceFee = new FormattedString();
                entryServiceFee.Spans.Add(new Span { Text = value.CurrencyDisplay });
                // The N format follows the current culture with two decimals by default, so 1234.5
                // becomes 1,234.50 in en-US; the currency text sits in its own span with no
                // separator added.
                entryServiceFee.Spans.Add(new Span { Text = $"{value.EntryServiceFee:N}" });

                labelEntryServiceFee.FormattedText = entryServiceFee;

                var totalTax = new FormattedString();
                totalTax.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalTax.Spans.Add(new Span { Text = $"{value.TotalTax:N}" });

                labelTotalTax.FormattedText = totalTax;

                var totalAdvances = new FormattedString();
                totalAdvances.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalAdvances.Spans.Add(new Span { Text = $"{value.TotalAdvances:N}" });

                labelTotalAdvances.FormattedText = totalAdvances;

                var totalFines = new FormattedString();
                totalFines.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalFines.Spans.Add(new Span { Text = $"{value.TotalFines:N}" });

                labelTotalFines.FormattedText = totalFines;

                var totalStringing = new FormattedString();
                totalStringing.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalStringing.Spans.Add(new Span { Text = $"{value.TotalStringing:N}" });

                labelTotalStringing.FormattedText = totalStringing;

                var totalLaundry = new FormattedString();
                totalLaundry.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalLaundry.Spans.Add(new Span { Text = $"{value.TotalLaundry:N}" });

                labelTotalLaundry.FormattedText = totalLaundry;

                var totalMiscellaneous = new FormattedString();
                totalMiscellaneous.Spans.Add(new Span { Text = value.CurrencyDisplay });
                totalMiscellaneous.Spans.Add(new Span { Text = $"{value.TotalMiscellaneous:N}" });

                labelTotalMiscellaneous.FormattedText = totalMiscellaneous;

                // The total is shown as supplied and is not summed from the amounts above.
                var TotalDeductions = new FormattedString();
                TotalDeductions.Spans.Add(new Span { Text = value.CurrencyDisplay });
                TotalDeductions.Spans.Add(new Span { Text = $"{value.TotalDeductions:N}" });

                labelTotalDeductions.FormattedText = TotalDeductions;
            }
        }
    }
}
