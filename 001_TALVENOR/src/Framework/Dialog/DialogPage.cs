/*
 * Shows a popup dialog whose title, message, button captions and image come from a DialogConfig,
 * and reports the user's choice to other code. A button press builds a DialogResponse carrying the
 * config's Id and ActionType and the chosen action (1 or 2). The page then closes the popup and
 * publishes the response through MessagingCenter under the "Dialog" message.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Framework.Dialog
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DialogPage : PopupPage
	{
		private DialogConfig DialogConfiguration;

		public DialogPage ()
		{
			InitializeComponent ();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
		}

		public DialogPage (DialogConfig config) : this(){
			// A null config leaves the text and visibility defined in the XAML unchanged.
			if (config != null) {
				DialogConfiguration = config;
				TitleLabel.Text = config.Title;
				MessageLabel.Text = config.Message;

				ConfirmAction1Btn.Text = AlertAction1Btn.Text = config.Action1Text;
				CancelAction2Btn.Text = config.Action2Text;

				// Falls back to the app-wide "AlertSelectedIcon" resource when the config gives no
				// image.
				ConfirmationLogo.Source = config.AlertImage != null ? (ImageSource)config.AlertImage : (FontImageSource)Application.Current.Resources["AlertSelectedIcon"];

				// Only Alert shows the single button; every other type shows the pair. Both sit
				// in row 3.
				if (config.ActionType == ActionType.Alert) {
					AlertAction1Btn.IsVisible = true;
					ButtonGrid.IsVisible = false;
				} else {
					ButtonGrid.IsVisible = true;
					AlertAction1Btn.IsVisible = false;
				}
			}
		}

		private async void OnActionCommand(int selectedAction)
		{
			var response = new DialogResponse
			{
				Id = DialogConfiguration.Id,
				ActionType = DialogConfiguration.ActionType,
				SelectedAction = selectedAction
			};
			// The popup is closed before the response is sent, so subscribers receive it only
			// after the dialog is gone.
			await PopupNavigation.Instance.PopAsync(animate:true);
			MessagingCenter.Send<DialogResponse>(response, "Dialog");
		}

		protected override bool OnBackgroundClicked()
		{
			return true;
		}
		protected override bool OnBackButtonPressed()
		{
			// Returning true marks the hardware back press as handled.
			return true;
		}

        private void AlertBtn_Clicked(object sender, EventArgs e)
        {
			OnActionCommand(1);
        }

        private void CancelBtn_Clicked(object sender, EventArgs e)
        {
			OnActionCommand(2);
		}
	}
}
