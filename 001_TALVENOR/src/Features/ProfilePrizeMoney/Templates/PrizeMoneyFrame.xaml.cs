/*
 * Fills a prize-money card from a receipt object. Its write-only property copies the singles and
 * doubles rounds reached into labels, then builds currency-prefixed text for the singles, doubles
 * and total prize money. Nothing is stored, and each assignment rebuilds every label.
 */
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizeMoneyFrame : Controls.CardFrame
    {
        public PrizeMoneyFrame()
        {
            // InitializeComponent creates the named labels from the XAML, so the property setter
            // depends on it having run first.
            InitializeComponent();
        }

        public PMReceiptData PMReceipt
        {
            // The property has only a setter, so the value can be assigned but never read back. A
            // null value throws on its first member access.
            set
            {
                labelSglRoundReached.Text = value.SglRoundReached;
                labelDblRoundReached.Text = value.DblRoundReached;

                var sglPrizeMoney = new FormattedString();
                sglPrizeMoney.Spans.Add(new Span() { Text = value.CurrencyDisplay });
                // The singles amount is appended after a leading space and has no format string.
                sglPrizeMoney.Spans.Add(new Span() { Text = $" {value.SglPrizeMoney}" });
                labelSglPrizeMoney.FormattedText = sglPrizeMoney;

                var dblPrizeMoney = new FormattedString();
                dblPrizeMoney.Spans.Add(new Span() { Text = value.CurrencyDisplay });
                // The doubles amount, and the total below, use the "N" format specifier with no
                // space after the currency text.
                dblPrizeMoney.Spans.Add(new Span() { Text = $"{value.DblPrizeMoney:N}" });
                labelDblPrizeMoney.FormattedText = dblPrizeMoney;

                var totalPrizeMoney = new FormattedString();
                totalPrizeMoney.Spans.Add(new Span() { Text = value.CurrencyDisplay });
                totalPrizeMoney.Spans.Add(new Span() { Text = $"{value.TotalPrizeMoney:N}" });
                labelTotalPrizeMoney.FormattedText = totalPrizeMoney;
            }
        }
    }
}
