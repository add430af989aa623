/*
 * Compiled Xamarin.Forms view that relays tap gestures to its PZWebsiteTapped event for host
 * pages.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PrizeMoneyTaxTemplate : ContentView
	{
		public event EventHandler PZWebsiteTapped;
		public PrizeMoneyTaxTemplate()
		{
			InitializeComponent();
		}

		private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// Forwards the original sender and arguments, and does nothing when no handler is
			// subscribed.
			PZWebsiteTapped?.Invoke(sender, e);
		}
	}
}
