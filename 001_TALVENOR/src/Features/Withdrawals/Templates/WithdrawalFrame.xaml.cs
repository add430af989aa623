/*
 * Code-behind for a card view whose layout is defined in XAML, compiled at build time, extending
 * CardFrame.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Withdrawals.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalFrame : Controls.CardFrame
    {
        public WithdrawalFrame()
        {
            // Builds the child elements from the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
